using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The round clock on the fight's GameLogic object: counts a round down from 3:00 while enabled
/// (EnableALL turns it on when the fighters meet). At 0:00 it turns itself off and ends the round
/// through StartScript.NextRound; after the last round no break follows and the points decide.
/// </summary>
public class RoundTimer : MonoBehaviour {
    public Text RoundTimerText;
    public Text RoundsText;
    public int RoundsInt;
    public int MaxRounds = 12;
    // Clock seconds per real second; 1 plays a round in three minutes.
    public float SpeedTime = 1;
    private float timer;

    void Awake () {
        RoundsInt = 1;
        timer = 180f;
        RoundsText.text = RoundsInt.ToString();
    }

    /// <summary>
    /// Called in the corner break: the clock goes back to 3:00 for the next round.
    /// </summary>
    public void ResetTimer()
    {
        timer = 180f;
        RoundsInt++;
        RoundTimerText.text = "3:00";
        RoundsText.text = RoundsInt.ToString();
    }

    void Update () {
        timer -= Time.deltaTime * SpeedTime;
        if (timer < 0)
        {
            timer = 0;
        }

        int SecondsLeft = (int)timer;
        RoundTimerText.text = (SecondsLeft / 60).ToString() + ":" + (SecondsLeft % 60).ToString("00");

        if (timer <= 0)
        {
            this.enabled = false;
            GetComponent<StartScript>().NextRound();

            if (RoundsInt >= MaxRounds)
            {
                // NextRound has rung the bell and scored the round; stopping its coroutine keeps
                // the corner break from starting another round.
                GetComponent<StartScript>().StopAllCoroutines();
                GetComponent<RoundPoints>().WinnerOnPoints();
            }
        }
    }
}
