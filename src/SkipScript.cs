/*
 * Skips the fight intro. It turns off every intro and corner camera and the optional ground
 * lights, starts the first fight through the StartScript on this same object with its skip flag
 * set, and hides the skip button.
 */
using UnityEngine;

public class SkipScript : MonoBehaviour
{

	//all game objects
	public GameObject StartCam;
	public GameObject StartCamSmalArena;
	public GameObject CornerRedStartCam;
	public GameObject CornerBlueStartCam;
	public GameObject CornerRedCam;
	public GameObject CornerBlueCam;
	public GameObject BtnGO;
	public GameObject GroundLightsGO;


	public void SkipIntro ()
	{

		// Unity's object check skips the ground lights when none are assigned.
		if (GroundLightsGO) {
			GroundLightsGO.SetActive (false);

		}

		StartCam.SetActive (false);
		CornerRedStartCam.SetActive (false);
		CornerBlueStartCam.SetActive (false);
		CornerRedCam.SetActive (false);
		CornerBlueCam.SetActive (false);
		StartCamSmalArena.SetActive (false);
		this.gameObject.GetComponent<StartScript> ().SkipStartBool = true;
		this.gameObject.GetComponent<StartScript> ().FirstStartFight ();
		BtnGO.SetActive (false);



		
	}


}
