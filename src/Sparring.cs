/*
 * Runs a sparring training round with a countdown clock in minutes and seconds and a progress bar
 * that grows with the player's hit count. The round ends when the clock runs past zero or the bar
 * reaches its full width. Either way, EndPunshingTraining turns hits into training points once,
 * saves them, shows the result and disables this component. Restart must run before the round
 * starts, because it records the bar's full width and empties the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sparring : MonoBehaviour
{
    public Text RoundTimerText;
    public Text RoundsText;
    public GameObject GameLogicGO;
    public float SpeedTime;
    private float timer;
    public int TimeInt;
    public int RoundsInt;
    public GameObject SoundsGO;
    private bool PlaySoundOnce;

    public GameObject SparringBorder;
    public GameObject SparringProgress;
    private float ProgressBarMultiplicator;
    private float StartSizeProgressBar;

    public GameObject ShowTrainingResults;
    public Text ShowTrainingResultsText;

    public GameObject Player1GO;
    public GameObject ComboBtnGO;
    public GameObject GesTrainingPointsGO;

    public GameObject SparringGOS;

    private int HitCounter;
    private bool justOnce;

    void Start()
    {

    }

    public void Restart()
    {
        RoundsInt = 1;
        RoundTimerText.text = "0:59";
        timer = 59f;
        TimeInt = 0;
        SparringBorder.SetActive(true);
        RectTransform T = (RectTransform)SparringProgress.GetComponent(typeof(RectTransform));
        ProgressBarMultiplicator = T.sizeDelta.x;
        StartSizeProgressBar = ProgressBarMultiplicator;
        // The full width is split into 37 steps, so 37 hits fill the bar. Example: a width of 370
        // gives 10 units per hit.
        ProgressBarMultiplicator = ProgressBarMultiplicator / 37f;
        T.sizeDelta = new Vector2(0, T.sizeDelta.y);
        ComboBtnGO.SetActive(true);
        PlaySoundOnce = false;
        ShowTrainingResults.SetActive(false);

        Debug.Log("Restart");

    }

    public void ResetTimer()
    {

        timer = 0f;
        TimeInt = 3;
    }

    private void ProgressBarRezise()
    {

        RectTransform T = (RectTransform)SparringProgress.GetComponent(typeof(RectTransform));
        T.sizeDelta = new Vector2(ProgressBarMultiplicator * HitCounter, T.sizeDelta.y);

        // Reaching the full width recorded in Restart ends the training early, before the clock
        // runs out.
        if (T.sizeDelta.x >= StartSizeProgressBar)
        {

            EndPunshingTraining();

        }

    }

    public void EndPunshingTraining()
    {
        // The justOnce flag stops points from being added twice, since both the clock and the bar
        // can end the round.
        if (!justOnce)
        {


            PlayerPrefs.SetInt("TrainingSparring", 1);
            int Training = PlayerPrefs.GetInt("Training");
            // Every 6 hits make one point, capped at 6. Example: 20 hits give 3 points, and 50
            // hits give 8, which is capped to 6.
            HitCounter = HitCounter / 6;
            if (HitCounter > 6) { HitCounter = 6; }
            Training += HitCounter;
            PlayerPrefs.SetInt("Training", Training);
            ShowTrainingResults.SetActive(true);
            ShowTrainingResultsText.text = "x" + HitCounter.ToString() + " Abillity Points!";
            SparringBorder.SetActive(false);
            SparringProgress.SetActive(false);
            ComboBtnGO.SetActive(false);
            this.gameObject.GetComponent<TouchScript>().enabled = false;
            GesTrainingPointsGO.GetComponent<NewTrainingPoints>().CalcNewTrainingPoints(HitCounter);
            // Disabling this component stops Update, so the clock and the bar freeze at their
            // final values.
            this.gameObject.GetComponent<Sparring>().enabled = false;

            justOnce = true;

        }
    }

    public void StartSparring()
    {



    }

    void Update()
    {
        timer -= Time.deltaTime * (SpeedTime);

        // Below 9.49 the seconds round to one digit, so a zero is padded in. Example: TimeInt 0
        // with timer 5.2 shows "0:05".
        if (timer < 9.49)
        {
            RoundTimerText.text = TimeInt.ToString() + ":0" + timer.ToString("0");
        }
        else
        {
            RoundTimerText.text = TimeInt.ToString() + ":" + timer.ToString("0");
        }

        // Under 0.49 the seconds would display 0, so the minute drops by one and the seconds wrap
        // to 60.
        if (timer < 0.49f)
        {
            TimeInt--;
            timer = 60f;
        }

        if (TimeInt < 0 && !PlaySoundOnce)
        {
            PlaySoundOnce = true;
            // A timeScale of 0 makes deltaTime 0, which also halts this timer.
            Time.timeScale = 0f;
            SoundsGO.GetComponent<Sounds>().RoundEndsTappingFunc();

            EndPunshingTraining();
        }

        // HitCounter is refreshed from the player's total hits every frame, before the bar is
        // resized.
        HitCounter = Player1GO.GetComponent<InputScript>().TotalHits;
        ProgressBarRezise();

    }
}
