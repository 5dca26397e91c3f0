/*
 * Gates a paid training button on experience points, costing 2500 points normally and 1000 when
 * FullVersionBool is set. Start greys out and disables the button when the balance is below the
 * cost. Training deducts the cost, resets both training flags, and loads the Training scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckEpexerienceHide : MonoBehaviour 
{

	public bool FullVersionBool;
	public Text ExperiencePointsText;

	void Start () 
	{


		if (FullVersionBool == false) 
		{

			float PlayerPoints = PlayerPrefs.GetFloat("PlayerPoints");
			
			if (PlayerPoints < 2500) 
			{
				gameObject.GetComponent<Button>().enabled = false;
				gameObject.GetComponent<Image>().color = Color.gray;
			}
						
		} 
		else 
		{
			ExperiencePointsText.text = "Pay 1.000 Experience";

			float PlayerPoints = PlayerPrefs.GetFloat("PlayerPoints");

			if (PlayerPoints < 1000) 
			{
				gameObject.GetComponent<Button>().enabled = false;
				gameObject.GetComponent<Image>().color = Color.gray;
			}

		}
		
	}
	
	public	void	Training()
	{

		// Training does not check the balance itself; the gate is the button disabled in Start.
		float PlayerPoints = PlayerPrefs.GetFloat("PlayerPoints");
		
		if (FullVersionBool == false) 
		{
			PlayerPoints = PlayerPoints - 2500;
			
			PlayerPrefs.SetInt("TrainingPunchingBag", 0);
			PlayerPrefs.SetInt("TrainingSparring", 0);
		} 
		else 
		{
			PlayerPoints = PlayerPoints - 1000;
			
			PlayerPrefs.SetInt("TrainingPunchingBag", 0);
			PlayerPrefs.SetInt("TrainingSparring", 0);
		}
		
		PlayerPrefs.SetFloat("PlayerPoints", PlayerPoints);
		
		gameObject.GetComponent<LoadLevel>().LoadLevelFunc("Training");
	}
}
