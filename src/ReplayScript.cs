using UnityEngine;

/// <summary>
/// The end of a fight by KO: the round clock stops, the first replay camera takes over from the
/// main camera looking at the fighter who stayed down, the winner gets the victory pose and sound,
/// and the result is saved for the league and tournament screens.
/// </summary>
public class ReplayScript : MonoBehaviour {
    public GameObject FirstCamGO;

    public void FirsCamStart(bool Player1KO)
    {
        StartScript Fight = GetComponent<StartScript>();
        GameObject Winner = Fight.Player1;
        GameObject Loser = Fight.Player2;
        if (Player1KO)
        {
            Winner = Fight.Player2;
            Loser = Fight.Player1;
        }

        GetComponent<RoundTimer>().enabled = false;

        Fight.MainCamera.SetActive(false);
        FirstCamGO.SetActive(true);
        FirstCamGO.transform.LookAt(Loser.transform);

        Winner.GetComponent<Animator>().SetBool("VictoryBool", true);
        Fight.SoundsGO.GetComponent<Sounds>().WinSoundFunc();

        if (Player1KO)
        {
            PlayerPrefs.SetInt("FightWon", 0);
        }
        else
        {
            PlayerPrefs.SetInt("FightWon", 1);
        }
    }
}
