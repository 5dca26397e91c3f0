using UnityEngine;

/// <summary>
/// Starts the next bout of the challenge ladder in the same scene: StartScript on this object puts
/// the fighters back and walks them in again.
/// </summary>
public class StartFightScript : MonoBehaviour {

	public void StartFight()
	{
		gameObject.GetComponent<StartScript>().ChallangeNextFight();
	}
}
