using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The points spent in one stage of the skill tree. It sits beside the stage's SkillTreeStage and
/// shows the count in the same Text, as "count/max".
/// </summary>
public class StageScript : MonoBehaviour
{

	public int StagePoinCount;

	void Start ()
	{

		// The buttons have added their saved stages in Awake; this shows the sum.
		UpdateStage (0);

	}

	public void UpdateStage (int delta)
	{

		StagePoinCount += delta;
		SkillTreeStage Stage = gameObject.GetComponent<SkillTreeStage> ();
		Stage.StageCount = StagePoinCount;
		gameObject.GetComponent<Text> ().text = Stage.StageCount.ToString () + "/" + Stage.MaxCount.ToString ();

	}
}
