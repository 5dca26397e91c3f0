using UnityEngine;

/// <summary>
/// Touch control of a fight, the touch twin of KeyInputScript: player 1's touch becomes the same
/// InputScript calls the keys make, with the gestures the tutorial teaches (TouchTutorial). A tap
/// throws a jab, a sideways swipe a hook, an upward swipe an uppercut; a touch starting on the upper
/// half of the screen aims at the head, on the lower half at the body; left and right hands
/// alternate. A downward swipe is the big step backward. A touch held still blocks until it is
/// lifted.
/// It acts only while enabled (StartScript, Sparring, TrainingScript and TutorialScript switch it).
/// </summary>
public class TouchScript : MonoBehaviour {
    public GameObject Player1GO;
    public GameObject Player2GO;

    // Shorter moves than this (pixels) count as a tap; a still touch held longer than
    // BlockTime (seconds) is a block.
    public float SwipeLength = 50f;
    public float BlockTime = 0.5f;

    private Vector2 StartPos;
    private float HoldTimer;
    private bool TouchBool;
    private bool BlockBool;
    private int HitCounter;

    // A finger lifted while the control was off is never seen, so the control comes back with the
    // guard down.
    void OnEnable()
    {
        if (BlockBool)
        {
            Player2GO.GetComponent<InputScript>().AutoBlockingOff();
            BlockBool = false;
        }
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {
                StartPos = touch.position;
                HoldTimer = 0;
                TouchBool = true;
            }
            else if (TouchBool && (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary))
            {
                HoldTimer += Time.deltaTime;
                if (!BlockBool && HoldTimer > BlockTime && (touch.position - StartPos).magnitude < SwipeLength)
                {
                    // The same call as holding Right Shift.
                    Player2GO.GetComponent<InputScript>().AutoBlockingON();
                    BlockBool = true;
                }
            }
            else if (TouchBool && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
            {
                TouchBool = false;
                if (BlockBool)
                {
                    Player2GO.GetComponent<InputScript>().AutoBlockingOff();
                    BlockBool = false;
                }
                else
                {
                    Punch(StartPos, touch.position);
                }
            }
        }
    }

    void Punch(Vector2 start, Vector2 end)
    {
        Vector2 swipe = end - start;
        bool swiped = swipe.magnitude >= SwipeLength;
        InputScript input = Player1GO.GetComponent<InputScript>();
        if (swiped && swipe.y < 0 && Mathf.Abs(swipe.y) >= Mathf.Abs(swipe.x))
        {
            input.StartBigStepBackward();
            return;
        }

        bool head = start.y >= Screen.height / 2f;
        // One counter for all punches, as with the keys.
        HitCounter++;
        bool left = HitCounter % 2 != 0;
        if (swiped && Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))
        {
            if (head) { if (left) input.LeftHook(); else input.RightHook(); }
            else { if (left) input.LeftHookBody(); else input.RightHookBody(); }
        }
        else if (swiped)
        {
            if (head) { if (left) input.LeftUppercut(); else input.RightUppercut(); }
            else { if (left) input.LeftUppercutBody(); else input.RightUppercutBody(); }
        }
        else
        {
            if (head) { if (left) input.LeftJab(); else input.RightJab(); }
            else { if (left) input.LeftJabBody(); else input.RightJabBody(); }
        }
    }
}
