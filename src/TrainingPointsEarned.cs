/*
 * Shows unspent ability points: the saved Training total minus the points already put into health,
 * power, stamina, defence and speed. For example, 10 earned with 3 and 2 spent shows 5. Start
 * fills the text once and Recalc repeats the same sum when called, and any missing key reads as 0.
 */
using UnityEngine.UI;
using UnityEngine;

public class TrainingPointsEarned : MonoBehaviour
{
	public Text TrainingPointsText;
	// Use this for initialization
	void Start ()
	{
		float HealthPoints = PlayerPrefs.GetInt ("HealthPoints");
		float PowerPoints = PlayerPrefs.GetInt ("PowerPoints");
		float StaminaPoints = PlayerPrefs.GetInt ("StaminaPoints");
		float DefencePoints = PlayerPrefs.GetInt ("DefencePoints");
		float SpeedPoints = PlayerPrefs.GetInt ("SpeedPoints");
		float training = PlayerPrefs.GetInt ("Training");

		int TrainingCALC = (int)training;
		TrainingCALC = TrainingCALC - (int)HealthPoints - (int)PowerPoints - (int)StaminaPoints - (int)DefencePoints - (int)SpeedPoints;

		TrainingPointsText.text = TrainingCALC.ToString ();
	}

	public void Recalc ()
	{
		float HealthPoints = PlayerPrefs.GetInt ("HealthPoints");
		float PowerPoints = PlayerPrefs.GetInt ("PowerPoints");
		float StaminaPoints = PlayerPrefs.GetInt ("StaminaPoints");
		float DefencePoints = PlayerPrefs.GetInt ("DefencePoints");
		float SpeedPoints = PlayerPrefs.GetInt ("SpeedPoints");
		float training = PlayerPrefs.GetInt ("Training");

		int TrainingCALC = (int)training;
		TrainingCALC = TrainingCALC - (int)HealthPoints - (int)PowerPoints - (int)StaminaPoints - (int)DefencePoints - (int)SpeedPoints;

		TrainingPointsText.text = TrainingCALC.ToString ();
	}
}
