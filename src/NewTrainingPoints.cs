using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Results panel of a training drill: shows the ability points just earned and, through the
/// TrainingPointsEarned on this object, the new unspent total.
/// </summary>
public class NewTrainingPoints : MonoBehaviour
{
	public Text NewPointsText;

	public void CalcNewTrainingPoints (int points)
	{
		NewPointsText.text = "+" + points.ToString ();
		gameObject.GetComponent<TrainingPointsEarned> ().Recalc ();
	}
}
