/*
 * When the scene starts, reads the saved career stage. If that stage is one of nine milestones (8,
 * 16, 24, … 72) whose first-time flag is still 0, it pays a fixed gold reward into the saved Gold
 * total. It then marks the flag nonzero, shows the amount in GoldText and activates the
 * congratulation border. A milestone whose flag is nonzero pays nothing, so each reward is paid
 * once unless its flag is cleared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CongratulationStepBorder : MonoBehaviour
{
    public GameObject ConGratsBorder;
    public Text GoldText;

    void Start()
    {
        // A missing key reads as 0, which matches no milestone, so nothing happens.
        int CurrentStep = PlayerPrefs.GetInt("CareerStage");
        Debug.Log("Career Stage: " + CurrentStep);

        int CurrentGold = PlayerPrefs.GetInt("Gold");

        // Milestones sit every 8 stages and each test compares the stage for equality, so at most
        // one block runs per start. Example: stage 16 with FirstTimeStage2 at 0 and 100 saved gold
        // leaves 120 gold.
        if (CurrentStep == 8 && PlayerPrefs.GetInt("FirstTimeStage1") == 0)
        {
            CurrentGold = CurrentGold + 10;
            PlayerPrefs.SetInt("Gold", CurrentGold);
            // Each stage writes its own nonzero flag value (1 to 9), but the checks only compare
            // against 0.
            PlayerPrefs.SetInt("FirstTimeStage1", 1);
            // The label shows the amount added, not the new total.
            GoldText.text = "10";
            ConGratsBorder.SetActive(true);
        }
        if (CurrentStep == 16 && PlayerPrefs.GetInt("FirstTimeStage2") == 0)
        {
            CurrentGold = CurrentGold + 20;
            PlayerPrefs.SetInt("Gold", CurrentGold);
            PlayerPrefs.SetInt("FirstTimeStage2", 2);
            GoldText.text = "20";
            ConGratsBorder.SetActive(true);
        }
        if (CurrentStep == 24 && PlayerPrefs.GetInt("FirstTimeStage3") == 0)
        {
            CurrentGold = CurrentGold + 35;
            PlayerPrefs.SetInt("Gold", CurrentGold);
            PlayerPrefs.SetInt("FirstTimeStage3", 3);
            GoldText.text = "35";
            ConGratsBorder.SetActive(true);
        }
        if (CurrentStep == 32 && PlayerPrefs.GetInt("FirstTimeStage4") == 0)
        {
            CurrentGold = CurrentGold + 50;
            PlayerPrefs.SetInt("Gold", CurrentGold);
            PlayerPrefs.SetInt("FirstTimeStage4", 4);
            GoldText.text = "50";
            ConGratsBorder.SetActive(true);
        }
        if (CurrentStep == 40 && PlayerPrefs.GetInt("FirstTimeStage5") == 0)
        {
            CurrentGold = CurrentGold + 75;
            PlayerPrefs.SetInt("Gold", CurrentGold);
            PlayerPrefs.SetInt("FirstTimeStage5", 5);
            GoldText.text = "75";
            ConGratsBorder.SetActive(true);
        }
        if (CurrentStep == 48 && PlayerPrefs.GetInt("FirstTimeStage6") == 0)
        {
            CurrentGold = CurrentGold + 100;
            PlayerPrefs.SetInt("Gold", CurrentGold);
            PlayerPrefs.SetInt("FirstTimeStage6", 6);
            GoldText.text = "100";
            ConGratsBorder.SetActive(true);
        }
        if (CurrentStep == 56 && PlayerPrefs.GetInt("FirstTimeStage7") == 0)
        {
            CurrentGold = CurrentGold + 175;
            PlayerPrefs.SetInt("Gold", CurrentGold);
            PlayerPrefs.SetInt("FirstTimeStage7", 7);
            GoldText.text = "175";
            ConGratsBorder.SetActive(true);
        }
        if (CurrentStep == 64 && PlayerPrefs.GetInt("FirstTimeStage8") == 0)
        {
            CurrentGold = CurrentGold + 250;
            PlayerPrefs.SetInt("Gold", CurrentGold);
            PlayerPrefs.SetInt("FirstTimeStage8", 8);
            GoldText.text = "250";
            ConGratsBorder.SetActive(true);
        }
        if (CurrentStep == 72 && PlayerPrefs.GetInt("FirstTimeStage9") == 0)
        {
            CurrentGold = CurrentGold + 500;
            PlayerPrefs.SetInt("Gold", CurrentGold);
            PlayerPrefs.SetInt("FirstTimeStage9", 9);
            GoldText.text = "500";
            ConGratsBorder.SetActive(true);
        }
    }

    /// <summary>
    /// Update does nothing; all the work happens once in Start.
    /// </summary>
    void Update()
    {
    }

}
