/*
 * Runs a button-mash mini-game. Each ButtonPushEnergy call adds one unit to CurrentSize, and the
 * progress bar's height is CurrentSize * SizeMultiplicator. Every Interval seconds, Update drains
 * CurrentSize in proportion to its value, and the drain grows with HardTime and KoCounter. When
 * the bar height passes its full height, the bar is emptied, Player1's
 * HealthScript.StartBackToFight is called and this object deactivates itself. sizeZero restarts
 * the bar at one unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CornerMiniGame : MonoBehaviour
{
    public float IntervallGet;
    public float Interval;
    public Image ProgressBarImg;
    public float MaxSizeF;
    public float SizeMultiplicator;
    private float timer;
    public float HardTime;
    public float CurrentSize;
    public GameObject Player1;
    public GameObject KoCamera;
    public float KoCounter;

    private Vector3 CamStartPos;

    public void ButtonPushEnergy()
    {
        CurrentSize++;
        Debug.Log("Press");
        RectTransform ThisRectTransform = ProgressBarImg.GetComponent(typeof(RectTransform)) as RectTransform;
        ThisRectTransform.sizeDelta = new Vector2(ThisRectTransform.sizeDelta.x, CurrentSize * SizeMultiplicator);

        // The test is strict, so reaching exactly the full height does not finish the game.
        if (ThisRectTransform.sizeDelta.y > MaxSizeF)
        {
            ThisRectTransform.sizeDelta = new Vector2(ThisRectTransform.sizeDelta.x, 0);
            Player1.GetComponent<HealthScript>().StartBackToFight();
            this.gameObject.SetActive(false);
        }

    }

    void Start()
    {
        RectTransform ThisRectTransform = ProgressBarImg.GetComponent(typeof(RectTransform)) as RectTransform;
        // The full height comes from the bar's height as laid out in the scene, so IntervallGet
        // presses fill it. Example: height 300 and IntervallGet 20 give 15 per press, and with no
        // drain the 21st press passes 300.
        MaxSizeF = ThisRectTransform.sizeDelta.y;
        SizeMultiplicator = MaxSizeF / IntervallGet;
        CurrentSize = 0;
        ThisRectTransform.sizeDelta = new Vector2(ThisRectTransform.sizeDelta.x, 0);
        // The object hides itself right after setup and waits to be reactivated.
        this.gameObject.SetActive(false);
    }

    public void sizeZero()
    {
        CurrentSize = 1;
        RectTransform ThisRectTransform = ProgressBarImg.GetComponent(typeof(RectTransform)) as RectTransform;
        ThisRectTransform.sizeDelta = new Vector2(ThisRectTransform.sizeDelta.x, CurrentSize * SizeMultiplicator);

        // Stores where the camera is at the moment the mini-game restarts.
        CamStartPos = KoCamera.transform.position;
    }

    void Update()
    {
        timer += Time.deltaTime;

        RectTransform ThisRectTransform = ProgressBarImg.GetComponent(typeof(RectTransform)) as RectTransform;
        // Lerp with t = 1 returns the target, so this sets the height straight to CurrentSize *
        // SizeMultiplicator.
        ThisRectTransform.sizeDelta = Vector2.Lerp(ThisRectTransform.sizeDelta, new Vector2(ThisRectTransform.sizeDelta.x, CurrentSize * SizeMultiplicator), 1f);

        if (timer > Interval)
        {
            // The drain is proportional to the current fill. Example: HardTime 2, KoCounter 2,
            // IntervallGet 20 and CurrentSize 10 give 10 - (2 + 1) * 0.5 = 8.5.
            CurrentSize = CurrentSize - ((HardTime + (KoCounter / 2)) * (CurrentSize / IntervallGet));

            if (CurrentSize < 0)
            {
                CurrentSize = 0;
            }

            timer = 0f;

            // This checks the height set earlier this frame, before the drain above.
            if (ThisRectTransform.sizeDelta.y > MaxSizeF)
            {
                ThisRectTransform.sizeDelta = new Vector2(ThisRectTransform.sizeDelta.x, 0);
                Player1.GetComponent<HealthScript>().StartBackToFight();
                this.gameObject.SetActive(false);
            }
        }
    }
}
