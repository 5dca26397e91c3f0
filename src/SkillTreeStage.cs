/*
 * Shows StageCount out of MaxCount, as "count/max", on this object's Text once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillTreeStage : MonoBehaviour
{

	public int StageCount;
	public int MaxCount;



	void Start()
	{
	
		this.gameObject.GetComponent<Text> ().text = StageCount.ToString () + "/" + MaxCount.ToString ();
	
	}



}
