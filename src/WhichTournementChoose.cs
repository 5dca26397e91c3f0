/*
 * Hides this selector once a tournament stage has been saved, and otherwise lets a call reroll
 * whichever of four tournament objects has its Tournament component enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhichTournementChoose : MonoBehaviour {


    public GameObject EasyTournament;
    public GameObject MediumTournament;
    public GameObject HardTournament;
    public GameObject LegendaryTournament;


    void Start()
    {
        // A missing TournamentStage key reads as 0, so the selector stays visible until a stage
        // above zero is stored.
        if(PlayerPrefs.GetInt("TournamentStage") > 0)
        {
            gameObject.SetActive(false);
        }
        

    }

    /// <summary>
    /// Each enabled tournament is rerolled on its own, so several can be randomized in one call,
    /// and disabled ones are skipped.
    /// </summary>
    public void RandomizeTournament()
    {
        if (EasyTournament.GetComponent<Tournament>().enabled)
        {
            EasyTournament.GetComponent<Tournament>().RandomizeFunc();
        }

        if (MediumTournament.GetComponent<Tournament>().enabled)
        {
            MediumTournament.GetComponent<Tournament>().RandomizeFunc();
        }

        if (HardTournament.GetComponent<Tournament>().enabled)
        {
            HardTournament.GetComponent<Tournament>().RandomizeFunc();
        }

        if (LegendaryTournament.GetComponent<Tournament>().enabled)
        {
            LegendaryTournament.GetComponent<Tournament>().RandomizeFunc();
        }








    }
}
