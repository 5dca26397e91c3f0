/*
 * Plays a clip on start, then cycles the first material's texture through FireWorksPics indices
 * 0–8, advancing about every 0.2 seconds.
 */
using UnityEngine;

public class FireWorks : MonoBehaviour {

	public Texture[] FireWorksPics;
	public AudioClip FireWorksSound;
	private float timer;
	private int Counter;

	void Start () {
		PlayFireWorksSound ();
	}

	public void PlayFireWorksSound()
	{
		gameObject.GetComponent<AudioSource>().clip = FireWorksSound;
		gameObject.GetComponent<AudioSource>().Play();
	}

	void Update () {
		timer += Time.deltaTime;
		if(timer > 0.2f)
		{
			Counter ++;
			// The first swap shows index 1, not 0.
			if(Counter == 9)
			{
				Counter = 0;
			}
			gameObject.GetComponent<Renderer>().materials[0].mainTexture =  FireWorksPics[Counter];
			timer = 0.0f;
		}
	
	}
}
