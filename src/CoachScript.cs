/*
 * Plays coach voice clips and animations. StartYelling and StartWaving each alternate between two
 * clips on successive calls, and Update triggers an animation every 28 seconds.
 */
using UnityEngine;

public class CoachScript : MonoBehaviour 
{

	public AudioClip Yes, ComeOnUCanDoIt, YouGotIT;
	int YellCounter, WaveCounter, WavingYellingCounter;
	float timer;

	void Start() 
	{
	
	}

	public	void	StartYelling()
	{
		YellCounter += 1;

		// The first call (count 1) plays ComeOnUCanDoIt, the second plays Yes, and so on.
		if (YellCounter % 2 == 0) 
		{
			gameObject.GetComponent<AudioSource>().clip = Yes;
		} else {
			gameObject.GetComponent<AudioSource>().clip = ComeOnUCanDoIt;
		}

		gameObject.GetComponent<AudioSource>().Play();
	}

	public	void	StartWaving()
	{
		WaveCounter += 1;

		if (WaveCounter % 2 == 0) 
		{
			gameObject.GetComponent<AudioSource>().clip = Yes;
		} else {
			gameObject.GetComponent<AudioSource>().clip = YouGotIT;
		}

		gameObject.GetComponent<AudioSource>().Play();
	}

	void Update () 
	{
		timer += Time.deltaTime;
		// The first timed animation is CoachArmShake, which then alternates with CoachScream.
		if (timer > 28.0f) 
		{
			WavingYellingCounter += 1;
			
			if (WavingYellingCounter % 2 == 0) 
			{
				gameObject.GetComponent<Animator>().Play("CoachScream");
			} else {
				gameObject.GetComponent<Animator>().Play("CoachArmShake");
			}
			timer = 0;
		} 
	}
}
