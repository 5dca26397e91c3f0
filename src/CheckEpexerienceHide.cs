using UnityEngine;
using UnityEngine.UI;

public class CheckEpexerienceHide : MonoBehaviour 
{

	public bool FullVersionBool;
	public Text ExperiencePointsText;

	void Start () 
	{


		// The button is greyed and disabled when the points cannot cover the price: 2500 normally,
		// 1000 in the full version.
		if (FullVersionBool == false) 
		{

			float TimeScoreButton = PlayerPrefs.GetFloat("PlayerPoints");
			
			if (TimeScoreButton < 2500) 
			{
				gameObject.GetComponent<Button>().enabled = false;
				gameObject.GetComponent<Image>().color = Color.gray;
			}
						
		} 
		else 
		{
			ExperiencePointsText.text = "Pay 1.000 Experience";

			float TimeScoreButton = PlayerPrefs.GetFloat("PlayerPoints");

			if (TimeScoreButton < 1000) 
			{
				gameObject.GetComponent<Button>().enabled = false;
				gameObject.GetComponent<Image>().color = Color.gray;
			}

		}
		
	}
	
	/// <summary>
	/// Training itself does no points check; it relies on the button being disabled in Start.
	/// </summary>
	public	void	Training()
	{

		float TimeScore = PlayerPrefs.GetFloat("PlayerPoints");
		
		if (FullVersionBool == false) 
		{
			TimeScore = TimeScore - 2500;
			
			// Both training counters are reset so a paid session starts fresh.
			PlayerPrefs.SetInt("TrainingPunchingBag", 0);
			PlayerPrefs.SetInt("TrainingSparring", 0);
		} 
		else 
		{
			TimeScore = TimeScore - 1000;
			
			PlayerPrefs.SetInt("TrainingPunchingBag", 0);
			PlayerPrefs.SetInt("TrainingSparring", 0);
		}
		
		PlayerPrefs.SetFloat("PlayerPoints", TimeScore);
		
		gameObject.GetComponent<LoadLevel>().LoadLevelFunc("Training");
	}
}
