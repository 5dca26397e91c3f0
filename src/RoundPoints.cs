using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scores each round on the ten-point system and keeps the totals in the round-points panel that
/// StartScript shows in the corner break; after the last round the totals decide the match.
/// </summary>
public class RoundPoints : MonoBehaviour {
    public Text RoundPointsPlayer1Text, RoundPointsPlayer2Text;
    public Text TotalPointsPlayer1Text, TotalPointsPlayer2Text;
    public int TotalPointsPlayer1, TotalPointsPlayer2;

    /// <summary>
    /// 10 to the round's winner and 9 to the loser, a point off for each time a fighter went down.
    /// Example: player 1 wins the round but was down once: 9 - 9.
    /// </summary>
    public void CalcRoundText(bool Player1WonRound, int KOPlayer1, int KOPlayer2)
    {
        int PointsPlayer1 = 9;
        int PointsPlayer2 = 9;
        if (Player1WonRound)
        {
            PointsPlayer1 = 10;
        }
        else
        {
            PointsPlayer2 = 10;
        }
        PointsPlayer1 -= KOPlayer1;
        PointsPlayer2 -= KOPlayer2;

        TotalPointsPlayer1 += PointsPlayer1;
        TotalPointsPlayer2 += PointsPlayer2;

        RoundPointsPlayer1Text.text = PointsPlayer1.ToString();
        RoundPointsPlayer2Text.text = PointsPlayer2.ToString();
        TotalPointsPlayer1Text.text = TotalPointsPlayer1.ToString();
        TotalPointsPlayer2Text.text = TotalPointsPlayer2.ToString();

        Debug.Log("Round " + GetComponent<RoundTimer>().RoundsInt.ToString() + ": " + PointsPlayer1.ToString() + " - " + PointsPlayer2.ToString() + ", total " + TotalPointsPlayer1.ToString() + " - " + TotalPointsPlayer2.ToString());
    }

    /// <summary>
    /// The decision after the last round. Equal totals go to player 1, as a round with equal hits
    /// does in StartScript.
    /// </summary>
    public void WinnerOnPoints()
    {
        StartScript Fight = GetComponent<StartScript>();
        bool Player1Won = TotalPointsPlayer1 >= TotalPointsPlayer2;

        if (Player1Won)
        {
            Fight.Player1.GetComponent<Animator>().SetBool("VictoryBool", true);
            PlayerPrefs.SetInt("FightWon", 1);
            Debug.Log("Player 1 wins on points " + TotalPointsPlayer1.ToString() + " - " + TotalPointsPlayer2.ToString());
        }
        else
        {
            Fight.Player2.GetComponent<Animator>().SetBool("VictoryBool", true);
            PlayerPrefs.SetInt("FightWon", 0);
            Debug.Log("Player 2 wins on points " + TotalPointsPlayer2.ToString() + " - " + TotalPointsPlayer1.ToString());
        }
        Fight.SoundsGO.GetComponent<Sounds>().WinSoundFunc();
        Fight.RoundPointsGO.SetActive(true);
    }
}
