using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// One tier's tournament, enabled by ChooseTournament for the tier picked. Three stages: the
/// opponent of stage n is the fighter at place n - 1 of the draw. The draw is the order of the
/// tier's fighters, saved in "TournamentDraw" so the tournament goes on after each fight.
/// </summary>
public class Tournament : MonoBehaviour {
    public List<GameObject> TournamentFighters = new List<GameObject>();
    // One text a place of the draw.
    public List<Text> DrawTxt = new List<Text>();

    private List<int> Draw = new List<int>();

    void Start()
    {
        int Stage = PlayerPrefs.GetInt("TournamentStage");
        if (Stage == 0)
        {
            PlayerPrefs.SetInt("TournamentStage", 1);
            RandomizeFunc();
            return;
        }

        string[] Saved = PlayerPrefs.GetString("TournamentDraw").Split(',');
        for (int i = 0; i < Saved.Length; i++)
        {
            Draw.Add(int.Parse(Saved[i]));
        }

        // A tournament fight's result: a win moves on to the next stage, a loss or a won final
        // ends the tournament.
        if (PlayerPrefs.GetInt("LastScene") == 2 && PlayerPrefs.HasKey("FightWon"))
        {
            if (PlayerPrefs.GetInt("FightWon") == 1 && Stage < 3)
            {
                Stage++;
            }
            else
            {
                Stage = 0;
            }
            PlayerPrefs.SetInt("TournamentStage", Stage);
            PlayerPrefs.DeleteKey("FightWon");
        }
        Debug.Log("TOURNAMENT STAGE: " + Stage.ToString());

        ShowDraw();
        if (Stage != 0)
        {
            NextOpponent();
        }
        else
        {
            // The tournament is over: off, so WhichTournementChoose no longer reshuffles it.
            enabled = false;
        }
    }

    /// <summary>
    /// Draws the order of the tier's fighters anew and sets up the opponent of the current stage.
    /// </summary>
    public void RandomizeFunc()
    {
        Draw.Clear();
        for (int i = 0; i < TournamentFighters.Count; i++)
        {
            Draw.Insert(Random.Range(0, Draw.Count + 1), i);
        }
        PlayerPrefs.SetString("TournamentDraw", string.Join(",", Draw));

        ShowDraw();
        NextOpponent();
    }

    void ShowDraw()
    {
        for (int i = 0; i < Draw.Count; i++)
        {
            CareerFighter Fighter = TournamentFighters[Draw[i]].GetComponent<CareerFighter>();
            DrawTxt[i].text = Fighter.Name + " " + Fighter.Surname;
        }
    }

    void NextOpponent()
    {
        TournamentFighters[Draw[PlayerPrefs.GetInt("TournamentStage") - 1]].GetComponent<CareerFighter>().StartCareerFight(false, true);
    }
}
