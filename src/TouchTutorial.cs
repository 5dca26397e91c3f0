using UnityEngine;

/// <summary>
/// Touch control during the tutorial. StepCounter (advanced by TutorialScript, 2 after
/// TutorialStart) says which gesture the shown step asks for; only that gesture is performed,
/// through player 1's InputScript, and then the TutorialScript step of the same number is called.
/// A tap is a jab, a sideways swipe a hook, a swipe up an uppercut, in the upper half of the screen
/// to the head and in the lower half to the body, left and right hand in turn; holding a touch
/// blocks until it is lifted; a swipe down is the big step backward.
/// Steps: 2 jab, 3 hook, 4 uppercut (head); 5 jab, 6 hook, 7 uppercut (body); 8 head block,
/// 9 body block; 12 step backward; 13 jab again once the fighters move (step 11).
/// </summary>
public class TouchTutorial : MonoBehaviour {

	public int StepCounter;
	// Pixels a touch must travel to count as a swipe, and seconds it must rest to count as a hold.
	public float SwipeDistance = 50f;
	public float HoldTime = 0.5f;

	private Vector2 StartPos;
	private float HoldTimer;
	// Set while the touch is a hold; lifting it ends the block.
	private bool BlockingBool;
	private int HitCounter;

	void Update () {
		if (Input.touchCount == 0)
		{
			return;
		}
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
		{
			StartPos = touch.position;
			HoldTimer = 0;
		}
		bool head = StartPos.y >= Screen.height / 2f;
		if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
		{
			HoldTimer += Time.deltaTime;
			if (!BlockingBool && HoldTimer > HoldTime && (touch.position - StartPos).magnitude < SwipeDistance)
			{
				BlockingBool = true;
				if (head)
				{
					Gesture(8);
				}
				else
				{
					Gesture(9);
				}
			}
		}
		if (touch.phase == TouchPhase.Ended)
		{
			Vector2 swipe = touch.position - StartPos;
			if (BlockingBool)
			{
				BlockingBool = false;
				InputScript Player1Input = Player1();
				Player1Input.PlayerAnim.SetBool("BlockUp", false);
				Player1Input.PlayerAnim.SetBool("BlockDown", false);
				Player1Input.BlockUPBool = false;
				Player1Input.BlockDownBool = false;
			}
			else if (swipe.magnitude < SwipeDistance)
			{
				if (StepCounter == 13)
				{
					Gesture(13);
				}
				else if (head)
				{
					Gesture(2);
				}
				else
				{
					Gesture(5);
				}
			}
			else if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))
			{
				if (head)
				{
					Gesture(3);
				}
				else
				{
					Gesture(6);
				}
			}
			else if (swipe.y > 0)
			{
				if (head)
				{
					Gesture(4);
				}
				else
				{
					Gesture(7);
				}
			}
			else
			{
				Gesture(12);
			}
		}
	}

	InputScript Player1()
	{
		return gameObject.GetComponent<TutorialScript>().Player1.GetComponent<InputScript>();
	}

	/// <summary>
	/// Punches alternate between the left and the right hand.
	/// </summary>
	bool LeftHand()
	{
		HitCounter++;
		return HitCounter % 2 != 0;
	}

	/// <summary>
	/// Performs the gesture and moves the tutorial on, only when it is the one the step asks for.
	/// </summary>
	void Gesture(int step)
	{
		if (step != StepCounter)
		{
			return;
		}
		InputScript Player1Input = Player1();
		TutorialScript tutorial = gameObject.GetComponent<TutorialScript>();
		switch (step)
		{
		case 2:
			if (LeftHand()) { Player1Input.LeftJab(); } else { Player1Input.RightJab(); }
			tutorial.TutorialStep2();
			break;
		case 3:
			if (LeftHand()) { Player1Input.LeftHook(); } else { Player1Input.RightHook(); }
			tutorial.TutorialStep3();
			break;
		case 4:
			if (LeftHand()) { Player1Input.LeftUppercut(); } else { Player1Input.RightUppercut(); }
			tutorial.TutorialStep4();
			break;
		case 5:
			if (LeftHand()) { Player1Input.LeftJabBody(); } else { Player1Input.RightJabBody(); }
			tutorial.TutorialStep5();
			break;
		case 6:
			if (LeftHand()) { Player1Input.LeftHookBody(); } else { Player1Input.RightHookBody(); }
			tutorial.TutorialStep6();
			break;
		case 7:
			if (LeftHand()) { Player1Input.LeftUppercutBody(); } else { Player1Input.RightUppercutBody(); }
			tutorial.TutorialStep7();
			break;
		case 8:
			Player1Input.BlockHeadFunc();
			tutorial.TutorialStep8();
			break;
		case 9:
			Player1Input.BlockBodyFunc();
			tutorial.TutorialStep9();
			break;
		case 12:
			Player1Input.StartBigStepBackward();
			tutorial.TutorialStep12();
			break;
		case 13:
			if (LeftHand()) { Player1Input.LeftJab(); } else { Player1Input.RightJab(); }
			tutorial.TutorialStep13();
			break;
		}
	}
}
