using UnityEngine;

/// <summary>
/// Starts the next bout of the challenge ladder in the same scene: StartScript on this object puts
/// the fighters back and walks them in again; the KO's replay camera goes off for the main camera.
/// </summary>
public class StartFightScript : MonoBehaviour {

	public void StartFight()
	{
		gameObject.GetComponent<ReplayScript>().FirstCamGO.SetActive(false);
		gameObject.GetComponent<StartScript>().ChallangeNextFight();
	}
}
