/*
 * Holds the shared skill-point pool, saved in PlayerPrefs under "SkillPoints", and shows it on a
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkilltreeScript : MonoBehaviour
{

	public int TotalSkillPoints;
	public Text TOtalPointsTxt;

	void Start ()
	{

		TotalSkillPoints = PlayerPrefs.GetInt ("SkillPoints");
		TOtalPointsTxt.text = "SKILLPOINTS: " + TotalSkillPoints.ToString ();

	}


	public void UpdateSkillPoints (int SkillPoint)
	{

		// The pool is reloaded from PlayerPrefs before adding, so the saved value wins over this
		// field. A negative argument spends points.
		TotalSkillPoints = PlayerPrefs.GetInt ("SkillPoints");

		TotalSkillPoints += SkillPoint;
		TOtalPointsTxt.text = "SKILLPOINTS: " + TotalSkillPoints.ToString ();
		PlayerPrefs.SetInt ("SkillPoints", TotalSkillPoints);
	}



	void Update ()
	{

	}
}
