/*
 * When NoCommercial is 0, toggles two groups of UI objects by network reachability and stores the
 * result as OfflineMode 1 or 0 in PlayerPrefs. Awake sets the state once, and Update repeats the
 * same check roughly every 1.5 seconds so the buttons follow connection changes.
 */
using UnityEngine;

public class CheckOfflineMode : MonoBehaviour 
{
	public GameObject[] ButtonsHide, ButtonsShow;
	public float Timer;
	// Use this for initialization
	void Awake () 
	{
	
		// With any nonzero NoCommercial, nothing is toggled and OfflineMode is left unchanged.
		if (PlayerPrefs.GetInt("NoCommercial") == 0) 
		{
			if(Application.internetReachability == NetworkReachability.NotReachable)
			{
				
				PlayerPrefs.SetInt("OfflineMode", 1);
				
				for (int i=0; i < ButtonsHide.Length; i++) 
				{
					ButtonsHide[i].SetActive(false);
				}
				
				for (int i=0; i < ButtonsShow.Length; i++) 
				{
					ButtonsShow[i].SetActive(true);
				}
				
			} else {
				
				PlayerPrefs.SetInt("OfflineMode", 0);
				
				for (int i=0; i < ButtonsHide.Length; i++) 
				{
					ButtonsHide[i].SetActive(true);
				}
				
				for (int i=0; i < ButtonsShow.Length; i++) 
				{
					ButtonsShow[i].SetActive(false);
				}
			}
		}
	}
	
	void RetryConnect ()
	{
		if (PlayerPrefs.GetInt("NoCommercial") == 0) 
		{
			if(Application.internetReachability != NetworkReachability.NotReachable)
			{
				
				PlayerPrefs.SetInt("OfflineMode", 0);
				
				for (int i=0; i < ButtonsHide.Length; i++) 
				{
					ButtonsHide[i].SetActive(true);
				}
				
				for (int i=0; i < ButtonsShow.Length; i++) 
				{
					ButtonsShow[i].SetActive(false);
				}
				
			} else {
				
				PlayerPrefs.SetInt("OfflineMode", 1);
				
				for (int i=0; i < ButtonsHide.Length; i++) 
				{
					ButtonsHide[i].SetActive(false);
				}
				
				for (int i=0; i < ButtonsShow.Length; i++) 
				{
					ButtonsShow[i].SetActive(true);
				}
			}
		}
	}
	
	void Update () 
	{
		Timer += Time.deltaTime;
		
		// Timer is reset to 0 rather than reduced, so each interval is 1.5 seconds plus that
		// frame's overshoot.
		if (Timer > 1.5f) 
		{
			RetryConnect ();
			Timer = 0;
		}
	}
}
