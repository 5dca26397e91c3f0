/*
 * Drives a step-by-step fighting tutorial: each TutorialStepN hides the previous step's panel and
 * animation, shows the next, plays a success sound and advances StepCounter on the TouchTutorial
 * component. Steps 2–15 each have their own once-flag, so repeated calls do nothing; later steps
 * have no such guard. The combo, super-punch and rage steps chain forward through coroutines, and
 * TutorialMiniGame calls TutorialStep18. Time.timeScale is set to 0 at steps 14, 16, 19 and 20
 * while a panel waits for input. A later step, Fight or Continue sets it back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {

	public GameObject TutorialBorderGO;
	public GameObject FirstStepGO;
	public GameObject FirstAnimation;
	public GameObject Step2;
	public GameObject Animation2;
	public GameObject Step3;
	public GameObject Animation3;
	public GameObject Step4;
	public GameObject Animation4;
	public GameObject Step5;
	public GameObject Animation5;
	public GameObject Step6;
	public GameObject Animation6;
	public GameObject Step7;
	public GameObject Animation7;
	public GameObject Step8;
	public GameObject Animation8;
	public GameObject Step9;
	public GameObject Animation9;
	public GameObject Player1;
	public GameObject ComboButton;
	public GameObject ComboBtn1;
	public GameObject ComboBtn2;
	public GameObject ComboBtn3;
	public GameObject ComboBar;
	public GameObject Step10;
	public GameObject Animation10;
	public GameObject SuperBarBorder;
	public GameObject SuperPunchJab;
	public GameObject SuperBarBorderRealOne;
	public GameObject Step11;
	public GameObject Animation11;
	public GameObject Step12;
	public GameObject Animation12;
	public GameObject Step13;
	public GameObject Animation13;
	public GameObject Step14;
	public GameObject RageImg;
	public GameObject RageIcon;
	public GameObject Step15;
	public GameObject MiniGameBtn;
	public GameObject Step18;
	public GameObject Step19;

	public AudioClip SucessfullSound1;
	public AudioClip SucessfullSound2;
	public AudioClip SucessfullSound3;
	public GameObject CongratulationBorder;
	public GameObject CoinsGO;
	public GameObject CoinsTextGO;
	/// <summary>
	/// Position in the three-clip success cycle; at 0 the next call plays SucessfullSound1.
	/// </summary>
	private int SoundCounter;
	public GameObject AttackBtn;
	public GameObject BlockBtn;
	bool Step2Once;
	bool Step3Once;
	bool Step4Once;
	bool Step5Once;
	bool Step6Once;
	bool Step7Once;
	bool Step8Once;
	bool Step9Once;
	bool Step10Once;
	bool Step11Once;
	bool Step12Once;
	bool Step13Once;
	bool Step14Once;
	bool Step15Once;

	/// <summary>
	/// Plays clips 1, 2 and 3 in turn: the third call resets the counter to 0, so the fourth plays
	/// clip 1 again. Every step uses this one AudioSource, so a new sound restarts it.
	/// </summary>
	public void SucessSound()
	{
		SoundCounter ++;
		if(SoundCounter == 1)
		{
			gameObject.GetComponent<AudioSource>().clip = SucessfullSound1;
		}
		if(SoundCounter == 2)
		{
			gameObject.GetComponent<AudioSource>().clip = SucessfullSound2;
		}
		if(SoundCounter == 3)
		{
			gameObject.GetComponent<AudioSource>().clip = SucessfullSound3;
			SoundCounter = 0;
		}
		gameObject.GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Hides the attack, block and combo controls and the start panel, shows the first step and
	/// hands input to TouchTutorial.
	/// </summary>
	public void TutorialStart()
	{
		AttackBtn.SetActive (false);
		BlockBtn.SetActive (false);
		ComboBtn1.SetActive(false);
		ComboBtn2.SetActive(false);
		ComboBtn3.SetActive(false);
		ComboBar.SetActive(false);
		TutorialBorderGO.SetActive (false);
		FirstStepGO.SetActive (true);
		FirstAnimation.SetActive (true);
		gameObject.GetComponent<TouchTutorial> ().enabled = true;
		// Adds 2, unlike the single increments in the steps that follow; there is no once-guard
		// here, so a second call adds 2 more.
		gameObject.GetComponent<TouchTutorial> ().StepCounter += 2;
	}
	/// <summary>
	/// AttackBtnFunc and BlockBtnFunc are called here and again in TutorialSkip; the round timer
	/// shows 0:00.
	/// </summary>
	void Start () {
		gameObject.GetComponent<RoundPracitceTimer> ().AttackBtnFunc ();
		gameObject.GetComponent<RoundPracitceTimer> ().BlockBtnFunc ();
		gameObject.GetComponent<RoundPracitceTimer>().RoundTimerText.text = "0:00";

	}

	/// <summary>
	/// Pattern shared by steps 2–13: the once-flag turns repeat calls into no-ops, the previous
	/// panel and animation are hidden and the next shown, then the sound plays and StepCounter
	/// advances.
	/// </summary>
	public void TutorialStep2()
	{
		if(!Step2Once)
		{
			FirstAnimation.SetActive(false);
			FirstAnimation.SetActive(false);
			FirstStepGO.SetActive(false);
			Step2.SetActive(true);
			Animation2.SetActive(true);
			Step2Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
		}
	}

	public void TutorialStep3()
	{
		if(!Step3Once)
		{
			Step2.SetActive(false);
			Animation2.SetActive(false);
			Step3.SetActive(true);
			Animation3.SetActive(true);
			Step3Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
		}
	}

	public void TutorialStep4()
	{
		if(!Step4Once)
		{
			Step3.SetActive(false);
			Animation3.SetActive(false);
			Step4.SetActive(true);
			Animation4.SetActive(true);
			Step4Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
		}
	}
	public void TutorialStep5()
	{
		if(!Step5Once)
		{
			Step4.SetActive(false);
			Animation4.SetActive(false);
			Step5.SetActive(true);
			Animation5.SetActive(true);
			Step5Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
		}
	}
	
	public void TutorialStep6()
	{
		if(!Step6Once)
		{
			Step5.SetActive(false);
			Animation5.SetActive(false);
			Step6.SetActive(true);
			Animation6.SetActive(true);
			Step6Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
		}
	}
	public void TutorialStep7()
	{
		if(!Step7Once)
		{
			Step6.SetActive(false);
			Animation6.SetActive(false);
			Step7.SetActive(true);
			Animation7.SetActive(true);
			Step7Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
		}
	}
	public void TutorialStep8()
	{
		if(!Step8Once)
		{
			Step7.SetActive(false);
			Animation7.SetActive(false);
			Step8.SetActive(true);
			Animation8.SetActive(true);
			Step8Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
		}
	}
	public void TutorialStep9()
	{
		if(!Step9Once)
		{
			Step8.SetActive(false);
			Animation8.SetActive(false);
			Step9.SetActive(true);
			Animation9.SetActive(true);
			Step9Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
			// Besides the usual swap, step 9 reveals the combo button and bar and enables its
			// Image and Button, which ComboBtnTutorial switches off again.
			ComboButton.SetActive(true);
			ComboBar.SetActive(true);
			ComboButton.GetComponent<Image>().enabled = true;
			ComboButton.GetComponent<Button>().enabled = true;
		}
	}
	
	// ComboButton
	public void ComboBtnTutorial()
	{
		// Checks this tutorial object, not the button, because StartCoroutine below needs the
		// object to be active.
		if(gameObject.activeSelf)
		{
			ComboButton.SetActive(false);
			ComboBar.SetActive(false);
			ComboButton.GetComponent<Image>().enabled = false;
			ComboButton.GetComponent<Button>().enabled = false;
			// Triggers the player's first combo; step 10 follows two seconds later via
			// TutorialStepSend10.
			Player1.GetComponent<InputScript>().Combo1();
			StartCoroutine(TutorialStepSend10());
		}

	}
	public void TutorialStep10()
	{
		if(!Step10Once)
		{
			Step9.SetActive(false);
			Animation9.SetActive(false);
			Step10.SetActive(true);
			Animation10.SetActive(true);
			Step10Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
			// Shows the tutorial super bar and its jab button while the regular super bar stays
			// hidden; SuperPunchBtnTutorial consumes this button.
			SuperBarBorder.SetActive(true);
			SuperBarBorderRealOne.SetActive(false);
			SuperPunchJab.SetActive(true);
			SuperPunchJab.GetComponent<Button>().enabled = true;
			SuperPunchJab.GetComponent<Image>().enabled = true;
		}
	}
	// superPunch
	public void SuperPunchBtnTutorial()
	{
		// Gated on the jab button being active, so it acts once for each time step 10 shows it;
		// step 11 follows a second later.
		if(SuperPunchJab.activeSelf)
		{
			SuperBarBorder.SetActive(false);
			SuperPunchJab.SetActive(false);
			Player1.GetComponent<InputScript>().SuperJab();
			StartCoroutine(TutorialStepSend11());
		}
	}

	public void TutorialStep11()
	{
		if(!Step11Once)
		{
			Step10.SetActive(false);
			Animation10.SetActive(false);
			Step11.SetActive(true);
			Animation11.SetActive(true);
			Step11Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
			// Player movement is switched on from step 11 onward.
			gameObject.GetComponent<PlayerMovement>().enabled = true;
		}
	}
	
	public void TutorialStep12()
	{
		if(!Step12Once)
		{
			Step11.SetActive(false);
			Animation11.SetActive(false);
			Step12.SetActive(true);
			Animation12.SetActive(true);
			Step12Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
		}
	}
	public void TutorialStep13()
	{
		if(!Step13Once)
		{
			Step12.SetActive(false);
			Animation12.SetActive(false);
			Step13.SetActive(true);
			Animation13.SetActive(true);
			// Step14 runs inside this call and turns Step13 and Animation13 off again, so Step14
			// appears with time paused; Step13Once is set only after it returns.
			TutorialStep14();
			Step13Once = true;
			SucessSound();
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
		}
	}
	public void TutorialStep14()
	{
		if(!Step14Once)
		{
			Step13.SetActive(false);
			Animation13.SetActive(false);
			// Time stays paused until TutorialStep15 resumes it.
			Time.timeScale = 0;
			Step14.SetActive(true);
			Step14Once = true;
		}
	}
	public void TutorialStep15()
	{
		if(!Step15Once)
		{
			Time.timeScale = 1;
			Step14.SetActive(false);
			RageImg.SetActive(true);
			RageIcon.SetActive(true);
			Step15Once = true;
			gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
			// The rage images stay up for 5 seconds of scaled time before TutorialStepSend15 moves
			// on to step 16.
			StartCoroutine(TutorialStepSend15());
		}
	}

	IEnumerator TutorialStepSend15()
	{
		yield return new WaitForSeconds(5);
		Step14.SetActive(false);
		RageImg.SetActive(false);
		RageIcon.SetActive(false);
		TutorialStep16 ();
		SucessSound();
	}

	public void TutorialStep16()
	{
		// pasue game because of new menu on UI plus select text
		Time.timeScale = 0;
		// Steps 16–20 have no once-guard, so each call repeats its effects, and here StepCounter
		// is incremented again.
		Step15.SetActive(true);
		gameObject.GetComponent<TouchTutorial> ().StepCounter ++;
	}
	//Mini Game Button
	public void TutorialStep17()
	{
		// Resumes time and reveals the mini-game button; TutorialMiniGame calls TutorialStep18
		// when its bar passes its maximum.
		Time.timeScale = 1;
		Step15.SetActive(false);
		MiniGameBtn.SetActive(true);
	}
	// right you win
	public void TutorialStep18()
	{
		// Reached from TutorialMiniGame; it resumes time and plays a success sound.
		Time.timeScale = 1;
		MiniGameBtn.SetActive(false);
		Step18.SetActive(true);
		SucessSound();
	}
	// go to next Screen
	public void TutorialStep19()
	{
		// Pauses again for the next-screen panel; TutorialStep20 keeps time paused.
		Time.timeScale = 0;
		Step18.SetActive(false);
		Step19.SetActive(true);
	}
	// you get coins!!!
	public void TutorialStep20()
	{
		Time.timeScale = 0;
		Step19.SetActive(false);
		CongratulationBorder.SetActive(true);
		// The Tutorial key gates the reward: on the first completion it is set to 1 and 2500 is
		// added to PlayerPoints, so 300 points become 2800. Later completions hide the coin
		// display instead.
		int TutorialDone = PlayerPrefs.GetInt ("Tutorial");
		if(TutorialDone == 0)
		{
			PlayerPrefs.SetInt("Tutorial",1);
			float CurrentPoints = PlayerPrefs.GetFloat("PlayerPoints");
			CurrentPoints = CurrentPoints + 2500;
			PlayerPrefs.SetFloat("PlayerPoints",CurrentPoints);
		}
		else
		{
			CoinsGO.SetActive(false);
			CoinsTextGO.SetActive(false);
		}
	}
	public void Fight()
	{
		Time.timeScale = 1;
		// Time.timeScale is global and carries over into the loaded scene, so it is reset first.
		Application.LoadLevel("PlayerSelection");
	}

	public void Continue()
	{
		Time.timeScale = 1;
		ComboBtn1.SetActive(true);
		ComboBtn2.SetActive(true);
		ComboBtn3.SetActive(true);
		ComboBar.SetActive(true);
		CongratulationBorder.SetActive(false);
		// Swaps TouchTutorial for TouchScript; TutorialSkip then repeats that swap while restoring
		// the controls.
		gameObject.GetComponent<TouchTutorial>().enabled = false;
		gameObject.GetComponent<TouchScript>().enabled = true;
		TutorialSkip();
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so these delays stall while timeScale is 0.
	/// </summary>
	IEnumerator TutorialStepSend10()
	{
		yield return new WaitForSeconds(2);
		TutorialStep10 ();
	}
	
	IEnumerator TutorialStepSend11()
	{
		yield return new WaitForSeconds(1);
		TutorialStep11 ();
	}

	/// <summary>
	/// Restores normal play without guards: shows attack and block, enables movement, the practice
	/// timer and TouchScript, and leaves any open step panel as it is.
	/// </summary>
	public void TutorialSkip()
	{
		AttackBtn.SetActive (true);
		BlockBtn.SetActive (true);
		TutorialBorderGO.SetActive (false);
		gameObject.GetComponent<PlayerMovement>().enabled = true;
		gameObject.GetComponent<RoundPracitceTimer>().AttackBtnFunc();
		gameObject.GetComponent<RoundPracitceTimer>().BlockBtnFunc();
		gameObject.GetComponent<TouchTutorial> ().enabled = false;
		gameObject.GetComponent<TouchScript>().enabled = true;
		gameObject.GetComponent<RoundPracitceTimer>().enabled = true;
		
	}
}
