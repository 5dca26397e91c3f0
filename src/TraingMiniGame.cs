/*
 * Runs a punching-bag timing drill: a list of 20 random prompts is shown one at a time while a
 * slider animation plays, and four punch buttons score the current prompt against the timing flags
 * PerfectBool and GoodBool. A matching punch with good or perfect timing fills a progress bar by 1
 * or 3 hits. Each press pauses the slider and raises its next speed, and the ShowInfoText
 * coroutine clears the feedback and shows the next prompt. The drill ends when the bar fills or
 * the prompt index reaches 19; the hits are then converted into saved Training points and time is
 * frozen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class TraingMiniGame : MonoBehaviour
{
	public bool PerfectBool;
	public bool GoodBool;
	public float NextStage;
	public Text TextInfo;
	public GameObject SliderGameGO;
	public GameObject Player1GO;
	public string[] AttackStrings;
	public int[] AttackListInt;
	public int StageInt;

	public Image ProgressBar;
	public Text ProgressText;
	private float ProgressBarMultiplicator;
	private float StartSizeProgressBar;
	public GameObject ShowTrainingResults;
	public Text ShowTrainingResultsText;

	public GameObject GesTrainingPointsGO;

	public AudioClip TrainerSounds;
	private int GoodJobCounter;
	public AudioClip TrainerSoundsPerfect;
	private int PerfectSound;

	private int HitCounter;
	// Use this for initialization
	void Start ()
	{

		// Slider speed is 2 plus NextStage, so it starts at 2 when NextStage is 0 and each press
		// adds 0.1.
		SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;

		// Random.Range with ints excludes the upper bound, so values 1 to 3498 divided by 1000
		// give attack types 0 to 3. Type 3 comes only from 3000 to 3498, so it is about half as
		// likely as each of the others. AttackListInt needs at least 20 slots.
		for (int i = 0; i < 20; i++) {
			int RandomInteger = Random.Range (1, 3499);
			RandomInteger = RandomInteger / 1000;
			AttackListInt [i] = RandomInteger;
		}
			
		// The prompt text is AttackStrings at the attack type, so AttackStrings needs four entries
		// ordered jab left, jab right, hook left, hook right, matching the types the buttons
		// check.
		int AttackIntStart = AttackListInt [StageInt];
		TextInfo.text = AttackStrings [AttackIntStart];

		RectTransform componentRT = (RectTransform)ProgressBar.GetComponent(typeof(RectTransform));
		// The bar's designed width becomes the full mark, and one hit is a fortieth of it (e.g. a
		// width of 400 gives 10 per hit); the bar then starts at zero width.
		ProgressBarMultiplicator = componentRT.sizeDelta.x;
		StartSizeProgressBar = ProgressBarMultiplicator;
		ProgressBarMultiplicator = ProgressBarMultiplicator /40;
		componentRT.sizeDelta = new Vector2(0, componentRT.sizeDelta.y);
		ProgressText.text = HitCounter+"/35";
		HitCounter = 0;
	}
		
	/// <summary>
	/// Repeats Start's setup with a fresh prompt list, but keeps StageInt, NextStage and
	/// Time.timeScale as they are, and takes the bar's current width as the full mark.
	/// </summary>
	public void StartPunchingBag ()
	{
		SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;

		for (int i = 0; i < 20; i++) {
			int RandomInteger = Random.Range (1, 3499);
			RandomInteger = RandomInteger / 1000;
			AttackListInt [i] = RandomInteger;
		}

		int AttackIntStart = AttackListInt [StageInt];
		TextInfo.text = AttackStrings [AttackIntStart];

		RectTransform componentRT = (RectTransform)ProgressBar.GetComponent(typeof(RectTransform));
		ProgressBarMultiplicator = componentRT.sizeDelta.x;
		StartSizeProgressBar = ProgressBarMultiplicator;
		ProgressBarMultiplicator = ProgressBarMultiplicator /40;
		componentRT.sizeDelta = new Vector2(0, componentRT.sizeDelta.y);
		ProgressText.text = HitCounter+"/35";
		HitCounter = 0;
	}

	/// <summary>
	/// Clears the Attack parameter that the punch buttons set to 1 to 4.
	/// </summary>
	public void EndAnimation ()
	{
		Player1GO.GetComponent<Animator> ().SetInteger ("Attack", 0);
	}
		
	/// <summary>
	/// GoodJobCounter is shared by both sound methods, so a clip plays on every second scoring hit
	/// of either kind; for example, a good hit followed by a perfect one plays the perfect clip.
	/// The object needs an AudioSource.
	/// </summary>
	public void TrainerSoundsFunc ()
	{
		GoodJobCounter++;
		if (GoodJobCounter % 2 == 0) {
			this.gameObject.GetComponent<AudioSource> ().clip = TrainerSounds;
			this.gameObject.GetComponent<AudioSource> ().Play ();
		}

	}

	public void TrainerSoundsPerfectSound ()
	{
		GoodJobCounter++;
		if (GoodJobCounter % 2 == 0) {
			this.gameObject.GetComponent<AudioSource> ().clip = TrainerSoundsPerfect;
			this.gameObject.GetComponent<AudioSource> ().Play ();
		}

	}
	/// <summary>
	/// A good hit adds 1 and a perfect adds 3, and the width is hits times a fortieth of the full
	/// width, so the bar is full at 40 hits (e.g. 13 perfects and 1 good). At that point the
	/// training ends and the width is clamped, since 38 plus a perfect gives 41 and would
	/// overshoot.
	/// </summary>
	private void ProgressBarRezise(bool perfect)
	{
		if (perfect == false) {
			HitCounter++;
		}
		if (perfect == true) {
			HitCounter = HitCounter + 3;
		}

		RectTransform componentRT = (RectTransform)ProgressBar.GetComponent(typeof(RectTransform));
		componentRT.sizeDelta = new Vector2(ProgressBarMultiplicator*HitCounter, componentRT.sizeDelta.y);
		ProgressText.text = HitCounter+"/35";
		if (componentRT.sizeDelta.x >= StartSizeProgressBar) {
			EndPunshingTraining ();

			componentRT.sizeDelta = new Vector2(StartSizeProgressBar, componentRT.sizeDelta.y);
		}
	}

	/// <summary>
	/// Scores a left jab against prompt type 0. On a match, no flag set shows Miss and scores
	/// nothing; otherwise the perfect branch wins when both flags are set, and either scoring
	/// branch clears both flags. A mismatch shows Wrong Punch. In every case NextStage rises by
	/// 0.1, the punch animation runs and the coroutine is started.
	/// </summary>
	public void JabLeftPressed ()
	{
		// Presses in the pause after the last prompt find no prompt left to score.
		if (StageInt >= AttackListInt.Length) return;
		if (AttackListInt [StageInt] == 0) {
			if (PerfectBool == false && GoodBool == false) {
				TextInfo.text = "Miss";
			}
			if (GoodBool == true && PerfectBool == false) {
				TextInfo.text = "Good!";
				PerfectBool = false;
				GoodBool = false;
				ProgressBarRezise (false);
				TrainerSoundsFunc ();
			}
			if (PerfectBool == true) {
				TextInfo.text = "Perfect!";
				PerfectBool = false;
				GoodBool = false;
				ProgressBarRezise (true);
				TrainerSoundsPerfectSound ();
			}
			NextStage = NextStage + 0.1f;

			SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;

			// Speed 0 freezes the slider while feedback is shown; ShowInfoText restarts it at 2
			// plus the raised NextStage.
			SliderGameGO.GetComponent<Animator> ().speed = 0;
			Player1GO.GetComponent<Animator> ().SetInteger ("Attack", 1);
			StartCoroutine (ShowInfoText ());
		} else {
			TextInfo.text = "Wrong Punch!";
			NextStage = NextStage + 0.1f;

			SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;

			SliderGameGO.GetComponent<Animator> ().speed = 0;
			Player1GO.GetComponent<Animator> ().SetInteger ("Attack", 1);
			StartCoroutine (ShowInfoText ());

		}
		// The coroutine only reads StageInt after its first wait, so this increment makes it show
		// the next prompt.
		StageInt++;
	}

	/// <summary>
	/// Same scoring as JabLeftPressed, for prompt type 1 and Attack value 2.
	/// </summary>
	public void JabRightPressed ()
	{
		if (StageInt >= AttackListInt.Length) return;
		if (AttackListInt [StageInt] == 1) {
			if (PerfectBool == false && GoodBool == false) {
				TextInfo.text = "Miss";
			}
			if (GoodBool == true && PerfectBool == false) {
				TextInfo.text = "Good!";
				PerfectBool = false;
				GoodBool = false;
				ProgressBarRezise (false);
				TrainerSoundsFunc ();
			}
			if (PerfectBool == true) {
				TextInfo.text = "Perfect!";
				PerfectBool = false;
				GoodBool = false;
				ProgressBarRezise (true);
				TrainerSoundsPerfectSound ();
			}
			NextStage = NextStage + 0.1f;

			SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;

			SliderGameGO.GetComponent<Animator> ().speed = 0;
			Player1GO.GetComponent<Animator> ().SetInteger ("Attack", 2);
			StartCoroutine (ShowInfoText ());
		} else {
			TextInfo.text = "Wrong Punch!";
			NextStage = NextStage + 0.1f;

			SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;

			SliderGameGO.GetComponent<Animator> ().speed = 0;
			Player1GO.GetComponent<Animator> ().SetInteger ("Attack", 2);
			StartCoroutine (ShowInfoText ());

		}
		StageInt++;
	}

	/// <summary>
	/// Same scoring as JabLeftPressed, for prompt type 2 and Attack value 3.
	/// </summary>
	public void HookLeftPressed ()
	{
		if (StageInt >= AttackListInt.Length) return;
		if (AttackListInt [StageInt] == 2) {
			if (PerfectBool == false && GoodBool == false) {
				TextInfo.text = "Miss";
			}
			if (GoodBool == true && PerfectBool == false) {
				TextInfo.text = "Good!";
				PerfectBool = false;
				GoodBool = false;
				ProgressBarRezise (false);
				TrainerSoundsFunc ();
			}
			if (PerfectBool == true) {
				TextInfo.text = "Perfect!";
				PerfectBool = false;
				GoodBool = false;
				ProgressBarRezise (true);
				TrainerSoundsPerfectSound ();
			}
			NextStage = NextStage + 0.1f;

			SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;

			SliderGameGO.GetComponent<Animator> ().speed = 0;
			Player1GO.GetComponent<Animator> ().SetInteger ("Attack", 3);
			StartCoroutine (ShowInfoText ());
		} else {
			TextInfo.text = "Wrong Punch!";
			NextStage = NextStage + 0.1f;

			SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;

			SliderGameGO.GetComponent<Animator> ().speed = 0;
			Player1GO.GetComponent<Animator> ().SetInteger ("Attack", 3);
			StartCoroutine (ShowInfoText ());

		}
		StageInt++;
	}

	/// <summary>
	/// Same scoring as JabLeftPressed, for prompt type 3 and Attack value 4.
	/// </summary>
	public void HookRightPressed ()
	{
		if (StageInt >= AttackListInt.Length) return;
		if (AttackListInt [StageInt] == 3) {
			if (PerfectBool == false && GoodBool == false) {
				TextInfo.text = "Miss";
			}
			if (GoodBool == true && PerfectBool == false) {
				TextInfo.text = "Good!";
				PerfectBool = false;
				GoodBool = false;
				ProgressBarRezise (false);
				TrainerSoundsFunc ();
			}
			if (PerfectBool == true) {
				TextInfo.text = "Perfect!";
				PerfectBool = false;
				GoodBool = false;
				ProgressBarRezise (true);
				TrainerSoundsPerfectSound ();
			}
			NextStage = NextStage + 0.1f;

			SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;

			SliderGameGO.GetComponent<Animator> ().speed = 0;
			Player1GO.GetComponent<Animator> ().SetInteger ("Attack", 4);
			StartCoroutine (ShowInfoText ());
		} else {
			TextInfo.text = "Wrong Punch!";
			NextStage = NextStage + 0.1f;

			SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;

			SliderGameGO.GetComponent<Animator> ().speed = 0;
			Player1GO.GetComponent<Animator> ().SetInteger ("Attack", 4);
			StartCoroutine (ShowInfoText ());
		}
		StageInt++;
	}

	/// <summary>
	/// Reached from ProgressBarRezise when the bar fills or from ShowInfoText at the last prompt;
	/// it shows the result panel, adds the ability points to the saved Training total, marks
	/// TrainingPunchingBag as 1 and passes the same points to NewTrainingPoints on
	/// GesTrainingPointsGO.
	/// </summary>
	public void EndPunshingTraining ()
	{
		ShowTrainingResults.SetActive (true);
		// Integer division turns points into ability points, e.g. 40/12 = 3. HitCounter is
		// overwritten here, so the bar text is set before this runs.
		HitCounter = HitCounter/12;
		ShowTrainingResultsText.text = "x"+ HitCounter + " Abillity Points!";
		int TrainingPoints = PlayerPrefs.GetInt ("Training");
		TrainingPoints += HitCounter;
		PlayerPrefs.SetInt ("Training", TrainingPoints);
		// WaitForSeconds runs on scaled time, so with timeScale at 0 any pending ShowInfoText
		// stays suspended.
		Time.timeScale = 0;
		PlayerPrefs.SetInt ("TrainingPunchingBag", 1);
		GesTrainingPointsGO.GetComponent<NewTrainingPoints> ().CalcNewTrainingPoints (HitCounter);
	}
	/// <summary>
	/// Two half-second waits: the first keeps the feedback text visible, then the text is cleared
	/// and the slider controller is reloaded from TrainingSlider 1 before the second wait.
	/// </summary>
	IEnumerator ShowInfoText()
	{
		yield return new WaitForSeconds(0.5f); 
		TextInfo.text = "";
		SliderGameGO.GetComponent<Animator> ().runtimeAnimatorController = Resources.Load("TrainingSlider 1") as RuntimeAnimatorController;
		yield return new WaitForSeconds(0.5f);

		// The drill ends once StageInt reaches 19, so prompts 0 to 18 are played.
		if (StageInt >= 19)
		{
			EndPunshingTraining ();

		}
		else
		{
			TextInfo.text = AttackStrings [AttackListInt [StageInt]];

			SliderGameGO.GetComponent<Animator> ().speed = 2+ NextStage;
		}

	}
}
