using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The league: YourFighter (filled by LeaguePlayer) meets each of LeagueFighters once, in list
/// order. The results of its fights are saved in "LeagueResults", one character a fight ("1" won,
/// "0" lost), so the next opponent is LeagueFighters[number of results].
/// </summary>
public class LeagueScript : MonoBehaviour {
    public GameObject YourFighter;
    public List<GameObject> LeagueFighters = new List<GameObject>();
    // One row a fighter, first place on top: YourFighter and each of LeagueFighters.
    public List<Text> StandingsTxt = new List<Text>();

    /// <summary>
    /// Starts a season from zero: no fight played.
    /// </summary>
    public void StartNewLeague()
    {
        PlayerPrefs.SetString("LeagueResults", "");
    }

    /// <summary>
    /// Counts the won and lost fights of every fighter from the saved results and writes the rows
    /// of StandingsTxt, most wins first; on equal wins the list order stays (YourFighter first).
    /// </summary>
    public void GetCalcuations()
    {
        string Results = PlayerPrefs.GetString("LeagueResults");
        List<CareerFighter> Fighters = new List<CareerFighter>();
        List<int> Won = new List<int>();
        List<int> Lost = new List<int>();

        int YourWon = 0;
        for (int i = 0; i < Results.Length; i++)
        {
            if (Results[i] == '1')
            {
                YourWon++;
            }
        }
        Fighters.Add(YourFighter.GetComponent<CareerFighter>());
        Won.Add(YourWon);
        Lost.Add(Results.Length - YourWon);
        for (int i = 0; i < LeagueFighters.Count; i++)
        {
            Fighters.Add(LeagueFighters[i].GetComponent<CareerFighter>());
            // A fighter's fight is played once the results reach its place; it won if YourFighter lost.
            Won.Add(i < Results.Length && Results[i] == '0' ? 1 : 0);
            Lost.Add(i < Results.Length && Results[i] == '1' ? 1 : 0);
        }

        List<int> Order = new List<int>();
        for (int i = 0; i < Fighters.Count; i++)
        {
            int Place = Order.Count;
            while (Place > 0 && Won[Order[Place - 1]] < Won[i])
            {
                Place--;
            }
            Order.Insert(Place, i);
        }

        for (int i = 0; i < Order.Count; i++)
        {
            CareerFighter Fighter = Fighters[Order[i]];
            StandingsTxt[i].text = (i + 1) + ". " + Fighter.Name + " " + Fighter.Surname + "   " +
                                   Won[Order[i]] + " - " + Lost[Order[i]];
        }
    }

    /// <summary>
    /// On a scene start with a league under way: takes the result of the league fight just fought,
    /// shows the standings and sets up the next opponent (Enemy keys) and LastScene 15 for the fight.
    /// After the last fight the season ends and the next visit starts a new league.
    /// </summary>
    public void StartLeagueScript()
    {
        string Results = PlayerPrefs.GetString("LeagueResults");
        if (PlayerPrefs.GetInt("LastScene") == 15 && PlayerPrefs.HasKey("FightWon"))
        {
            Results += PlayerPrefs.GetInt("FightWon");
            PlayerPrefs.SetString("LeagueResults", Results);
        }
        // LastScene 15 is set here for the next fight, so a result found now belongs to no later
        // league fight: it is taken once or dropped.
        PlayerPrefs.DeleteKey("FightWon");

        GetCalcuations();

        if (Results.Length < LeagueFighters.Count)
        {
            LeagueFighters[Results.Length].GetComponent<CareerFighter>().StartCareerFight(false, true);
            PlayerPrefs.SetInt("LastScene", 15);
        }
        else
        {
            PlayerPrefs.SetInt("LeageStarted", 0);
        }
    }
}
