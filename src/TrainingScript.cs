/*
 * Runs the training menu with two one-time options, punching bag and sparring, each tracked by a
 * PlayerPrefs flag (0 open, 1 done) and gated by PlayerPoints. Start pauses time and tints each
 * option's image white if it is available or gray if not. StartPunchTraining swaps the menu for
 * the punching-bag scene. StartSparringTraining opens the sparring setup, and StartSparring then
 * resumes time and restarts the Sparring component. ShowTraining brings the menu back and, once
 * both flags are 1, replaces it with the end panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainingScript : MonoBehaviour {

	public GameObject ShowPunchBagUIGO;
	public GameObject ShowPunchBagPlayersGO;
	public GameObject StartTrainingCamGO;
	public GameObject THisGO;
	public GameObject PunchingBagMiniGameGO;
	public GameObject StartSparringMatchGO;
	public GameObject MainCameraGO;
	public GameObject UIBorder;
	public GameObject AskSparringGO;
	public Image PunchingBagImage;
	public Image SparringMatchImage;
	public GameObject InfoNotEnoughPointsBorder;
	public GameObject NotEnoughPointsTextGO;
	public GameObject AllreadyTrainedGO;
	public GameObject EndOfAllTrainingGO;
	public GameObject TrainingResultsGO;

	void Start () {
		// Only a flag of exactly 0 counts as available; 1 or any other value takes the gray
		// branch.
		int TrainingPunchBag = PlayerPrefs.GetInt("TrainingPunchingBag");
		// The menu stays paused until StartPunchTraining or StartSparring sets timeScale back to
		// 1.
		Time.timeScale = 0;
		float points = PlayerPrefs.GetFloat ("PlayerPoints");
		if(points >= 0.0f && TrainingPunchBag == 0)
		{
			PunchingBagImage.color = Color.white;
		}
		else
		{
			PunchingBagImage.color = Color.gray;
		}
		int TrainingSparring = PlayerPrefs.GetInt ("TrainingSparring");
		if(points >= 0.0f && TrainingSparring == 0)
		{
			SparringMatchImage.color = Color.white;
		}
		else
		{
			SparringMatchImage.color = Color.gray;
			NotEnoughPointsTextGO.GetComponent<CoinsErnedScript>().calcCurrentPoints();
		}
	
	}

	public void CloseInfoPoints()
	{
		InfoNotEnoughPointsBorder.SetActive (false);
	}
	public void StartPunchTraining()
	{
		// Time resumes before the checks, so it keeps running even when the bag training is
		// refused.
		Time.timeScale = 1;
		float points = PlayerPrefs.GetFloat ("PlayerPoints");
		int TrainingPunchBag = PlayerPrefs.GetInt("TrainingPunchingBag");
		// Needs points strictly above zero: with exactly 0 points and the flag at 0, control falls
		// to the else branch and the not-enough-points panel opens.
		if(points > 0.0f && TrainingPunchBag == 0)
		{
			TrainingResultsGO.SetActive(false);
			ShowPunchBagUIGO.SetActive(true);
			ShowPunchBagPlayersGO.SetActive(true);
			THisGO.gameObject.SetActive(false);
			StartTrainingCamGO.SetActive(false);
		}
		else if (points >= 0.0f && TrainingPunchBag == 1) 
		{
			AllreadyTrainedGO.SetActive(true);
			InfoNotEnoughPointsBorder.SetActive(false);
		}
		else
		{
			PunchingBagImage.color = Color.gray;
			InfoNotEnoughPointsBorder.SetActive(true);
			NotEnoughPointsTextGO.GetComponent<CoinsErnedScript>().calcCurrentPoints();
		}
	}
	public void ShowTraining()
	{
		ShowPunchBagUIGO.SetActive(false);
		ShowPunchBagPlayersGO.SetActive(false);
		THisGO.gameObject.SetActive(true);
		StartTrainingCamGO.SetActive(true);
		UIBorder.SetActive(false);
		int TrainingPunchBag = PlayerPrefs.GetInt("TrainingPunchingBag");
		int TrainingSparring = PlayerPrefs.GetInt ("TrainingSparring");
		// With both flags at 1 the sum is 2, so the end panel replaces this menu and this object
		// is deactivated.
		if(TrainingPunchBag + TrainingSparring == 2)
		{
			EndOfAllTrainingGO.SetActive(true);
			gameObject.SetActive(false);
		}
		else 
		{
			if(TrainingPunchBag == 1)
			{
				PunchingBagImage.color = Color.gray;
			}
			if(PlayerPrefs.GetInt("TrainingSparring") == 1)
			{
				SparringMatchImage.color = Color.gray;
			}
		}
	
	}
	public void StartSparringTraining()
	{
		float points = PlayerPrefs.GetFloat ("PlayerPoints");
		int TrainingSparring = PlayerPrefs.GetInt ("TrainingSparring");
		// Uses >= here, unlike StartPunchTraining, so zero points are enough for sparring.
		if(points >= 0.0f && TrainingSparring == 0)
		{
			StartTrainingCamGO.SetActive(false);
			THisGO.gameObject.SetActive(false);
			StartSparringMatchGO.SetActive(true);
			MainCameraGO.SetActive(true);
			UIBorder.SetActive(true);
			AskSparringGO.SetActive(true);
			TrainingResultsGO.SetActive(false);
			// Time.timeScale is left as it is here; play resumes only when StartSparring runs from
			// the ask panel.
			gameObject.GetComponent<TouchScript>().enabled = true;
		}
		else if (points >= 0.0f && TrainingSparring == 1) 
		{
			AllreadyTrainedGO.SetActive(true);
			InfoNotEnoughPointsBorder.SetActive(false);
		}
		else
		{
			SparringMatchImage.color = Color.gray;
			InfoNotEnoughPointsBorder.SetActive(true);
			NotEnoughPointsTextGO.GetComponent<CoinsErnedScript>().calcCurrentPoints();
		}
	
	}
	public void StartSparring()
	{
		Time.timeScale = 1;
		AskSparringGO.SetActive (false);
		// Sparring is enabled before Restart is called on it.
		gameObject.GetComponent<Sparring>().enabled = true;
		gameObject.GetComponent<Sparring> ().Restart ();
	}
}
