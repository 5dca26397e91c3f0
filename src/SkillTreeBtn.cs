/*
 * A skill-tree button that keeps its own level in PlayerPrefs under SkillName and shows it as
 * "level/max". It keeps a shared skill-point pool (SkilltreeScript) and a stage total
 * (StageScript) in step with that level. Awake loads the level and adds it to the stage count. A
 * press spends one pool point for one level, or refunds every level when no point or no room is
 * left. Each press also makes this button's info border the only one active.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillTreeBtn : MonoBehaviour
{

	public int MaxSkillPoints;
	public string SkillName;
	public int SkillStage;

	public Text SkillTreeTxt;
	public GameObject SkillTreeGO;
	public GameObject ThisSkillTreeSTAGEGO;
	public GameObject InfoBorderGO;
	public GameObject[] AllBorderGO;
	public GameObject TotalSkillPointsGO;
	public GameObject NextSkill;

	// Use this for initialization
	void Awake ()
	{

		// An unset key reads 0, so a new skill starts at level 0.
		SkillStage = PlayerPrefs.GetInt(SkillName);
		Debug.Log(SkillName + PlayerPrefs.GetInt(SkillName).ToString());
		SkillTreeTxt.text = SkillStage.ToString () + "/" + MaxSkillPoints.ToString ();
		// Passing 0 leaves the pool unchanged but reloads it from PlayerPrefs and refreshes its
		// label.
		TotalSkillPointsGO.GetComponent<SkilltreeScript> ().UpdateSkillPoints (0);
		ThisSkillTreeSTAGEGO.GetComponent<StageScript> ().StagePoinCount += SkillStage;

	}

	public void ResetSkillTreeBtn2 ()
	{
	
		ThisSkillTreeSTAGEGO.GetComponent<StageScript> ().UpdateStage (-SkillStage);
		TotalSkillPointsGO.GetComponent<SkilltreeScript> ().UpdateSkillPoints (SkillStage);
		SkillStage = 0;
		PlayerPrefs.SetInt (SkillName, SkillStage);
		SkillTreeTxt.text = SkillStage.ToString () + "/" + MaxSkillPoints.ToString ();
		Debug.Log (SkillName + PlayerPrefs.GetInt (SkillName).ToString ());

	}

	public void SkillBtnPressed ()
	{
	
		// A press acts only once this button's border is showing. The first press just shows it,
		// because the border is switched on at the end of this method.
		if (InfoBorderGO.activeSelf == true) {
			if (SkillTreeGO.GetComponent<SkilltreeScript> ().TotalSkillPoints > 0 && SkillStage < MaxSkillPoints) {
			
				SkillStage++;
				PlayerPrefs.SetInt (SkillName, SkillStage);
				SkillTreeTxt.text = SkillStage.ToString () + "/" + MaxSkillPoints.ToString ();
				ThisSkillTreeSTAGEGO.GetComponent<StageScript> ().UpdateStage (1);
				TotalSkillPointsGO.GetComponent<SkilltreeScript> ().UpdateSkillPoints (-1);
				Debug.Log (SkillName + PlayerPrefs.GetInt (SkillName).ToString ());

			} else
			
			{ 
			
				// This is the refund branch. Example: level 3 with an empty pool gives the stage
				// -3 and the pool +3, and the level becomes 0.
				ThisSkillTreeSTAGEGO.GetComponent<StageScript> ().UpdateStage (-SkillStage);
				TotalSkillPointsGO.GetComponent<SkilltreeScript> ().UpdateSkillPoints (SkillStage);
				SkillStage = 0;
				PlayerPrefs.SetInt (SkillName, SkillStage);
				SkillTreeTxt.text = SkillStage.ToString () + "/" + MaxSkillPoints.ToString ();
				Debug.Log (SkillName + PlayerPrefs.GetInt (SkillName).ToString ());
				ResetSkillTreeBtn2 ();
			}
		}
		for (int i = 0; i < AllBorderGO.Length; i++) {
		
			AllBorderGO[i].SetActive(false);
			
		}

		InfoBorderGO.SetActive (true);

	}


}
