/*
 * Stages a boxing match around the fights themselves: a timed intro through arena and corner
 * cameras, the walk-in to the centre, the break between rounds with corner cameras and healing,
 * and the hand-over of control to input, AI and combo buttons. Start picks an intro camera from
 * the LastScene pref and the Arena or TournamentStage prefs. Chained coroutines then run
 * RedCornerOn, BlueCornerOn and FirstStartFight. NextRound starts StopFight, which calls
 * NextRound1 to seat and heal the players and arm the break timers. Update runs those timers into
 * BackToOldCam, walks the players together and calls EnableALL 2.5 s after they meet.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StartScript : MonoBehaviour {

	/// <summary>
	/// The code reads Animator, InputScript, HealthScript and RandomRage from both fighters, and AI
	/// from Player2 as well.
	/// </summary>
	public GameObject Player1, Player2;

	/// <summary>
	/// FirstStartFight replaces this with this object, and NextRound1 and EnableALL then take the
	/// RoundTimer component from it.
	/// </summary>
	public GameObject RoundTimer;
	/// <summary>
	/// Holds the PlayerMovement that StopFight turns off and EnableALL turns back on.
	/// </summary>
	public GameObject GameLogicGO;

	/// <summary>
	/// Update moves both players toward each other only while this is set, StartGameBool is set and
	/// StopBool is clear.
	/// </summary>
	public bool MoveBool;
	/// <summary>
	/// Update sets this when the players come closer than 1.375 units, which ends the walk-in and
	/// starts the 2.5 s delay before EnableALL; NextRound1 and ChallangeNextFight clear it again.
	/// </summary>
	public bool StopBool;
	public bool nextround;

	/// <summary>
	/// Start overwrites these, and FirstStartFight and BackToOldCam place the players here before
	/// each walk-in.
	/// </summary>
	public Vector3 StartPosPlayer1, StartPosPlayer2;
    /// <summary>
    /// Its Sounds component rings the bell when the fight starts; the other sounds go through
    /// SoundsGO.
    /// </summary>
    public GameObject SoundGo;

    /// <summary>
    /// During a break the view passes from NextRoundCamGO to BlueCornerCam to RedCornerCam and back
    /// to MainCamera, and the chairs and WomanGO are shown only until BackToOldCam.
    /// </summary>
    public GameObject RedChair, BlueChair, RedCornerCam, BlueCornerCam,WomanGO, MainCamera, NextRoundCamGO, PowerUpBtnGo, SoundsGO;

    /// <summary>
    /// Start turns on one of the three FirstStart cameras; RedCornerOn turns all three off and
    /// shows RedCornerStart, which BlueCornerOn swaps for BlueCornerStart.
    /// </summary>
    public GameObject FirstStartCamBigArena, FirstStartCamSmallArena, FirstStartCamMediumArena,RedCornerStart,BlueCornerStart;

    public GameObject GroundLightsGO, RoundPointsGO;

    /// <summary>
    /// SkipStartBool stops the intro chain at its next step; SkipCornerBool leaves the corner
    /// cameras out of the break, so only the 3 s return timer runs.
    /// </summary>
    public bool SkipStartBool, SkipCornerBool;

    public GameObject CoachPlayer1, BigPlayerBorderGO;

    public GameObject KOBarBorder1, KOBarBorder2,SuperPunchBorder, RingPositionsGO;

    /// <summary>
    /// StopFight passes both counts to RoundPoints.CalcRoundText at the end of a round, then sets
    /// them to zero.
    /// </summary>
    public int KOPlayer1ThisRound;
    public int KOPlayer2ThisRound;

    private int curPowerUps;

    /// <summary>
    /// The life to add at the start of a break, worked out per player in NextRound1 and
    /// ChallangeNextFight.
    /// </summary>
    private float addlife1,addlife2;
    // Use this for initialization
	void Start () {

        // The PowerUps pref is set to 1 each time the scene starts, and NextRound1 shows the
        // power-up button while it is above 0.
        curPowerUps = PlayerPrefs.GetInt("PowerUps");
        curPowerUps = 1;
        PlayerPrefs.SetInt("PowerUps",curPowerUps);
        Player1.GetComponent<Animator>().Play("WarmingUp");
        Player2.GetComponent<Animator>().Play("WarmingUp");

        SoundsGO.GetComponent<Sounds>().StartingSoundFunc();


        StartPosPlayer1 = new Vector3(2.174f, 0.98f, 2.14f);
        StartPosPlayer2 = new Vector3(-2.32f, 0.98f, -2.48f);

        // Stays hidden through the intro; EnableALL shows it once the fight begins.
        BigPlayerBorderGO.SetActive(false);

        // LastScene tells which menu opened this scene and chooses the intro camera; any value not
        // handled below turns on no intro camera.
        int iArena = PlayerPrefs.GetInt("Arena");
        int LastSceneINT = PlayerPrefs.GetInt("LastScene");

        if(LastSceneINT == 10) //Challenge a Friend
        {
            // An Arena value outside 1 to 3 turns on no camera.
            if(iArena == 1)//SmallArena
            {
                FirstStartCamSmallArena.SetActive(true);
            }
            if(iArena == 2)//MediumArena
            {
                FirstStartCamMediumArena.SetActive(true);
            }
            if(iArena == 3)//BigArena
            {
                FirstStartCamBigArena.SetActive(true);
            }

        }

        if(LastSceneINT == 1) //Quick Fight
        {
            FirstStartCamBigArena.SetActive(true);
        }

        if(LastSceneINT == 2)//Tournament
        {
            int TournamentStage = PlayerPrefs.GetInt("TournamentStage");

            // A stage of 0 or below also uses the small arena, and stages above 3 turn on no
            // camera.
            if(TournamentStage <= 1)
            {
                FirstStartCamSmallArena.SetActive(true);
            }
            if(TournamentStage == 2)
            {
                FirstStartCamMediumArena.SetActive(true);
            }
            if(TournamentStage == 3)
            {
                FirstStartCamBigArena.SetActive(true);
            }
        }

        if (LastSceneINT == 50) //Real Trning
		{
			GetComponent<SkipScript>().SkipIntro();
		}

        if (LastSceneINT == 15 || LastSceneINT == 16) //League , Story
        {
            FirstStartCamBigArena.SetActive(true);
        }

        // The intro shows the arena camera for 5 s, then each corner for 2.5 s, before
        // FirstStartFight.
        StartCoroutine(StartRedCornerOn(5));
    }

    /// <summary>
    /// SkipStartBool is checked before the wait, and RedCornerOn checks it again afterwards, so
    /// setting it during the wait still stops the intro.
    /// </summary>
    IEnumerator StartRedCornerOn(float waitTime)
    {
        if(!SkipStartBool)
        {
            yield return new WaitForSeconds(waitTime);
            RedCornerOn();
        }
    }

    /// <summary>
    /// Starts the next fight without the corner break: it clears the animators, stops movement, AI
    /// and input, heals both players and raises their starting energy, then calls BackToOldCam,
    /// which sets StartGameBool so that Update walks the players in.
    /// </summary>
    public void ChallangeNextFight()
    {
        DisableAnimations();
        GetComponent<PlayerMovement>().enabled = false;
        Player2.GetComponent<AI>().enabled = false;
        Player2.GetComponent<InputScript>().enabled = false;
        // Clearing StartDelaybool keeps a pending 2.5 s countdown from calling EnableALL before
        // the new walk-in has finished.
        StartGameBool = false;
        StartDelaybool = false;


        // These spots last only until BackToOldCam moves the players to their start positions; the
        // rotations stay as set here.
        Player1.transform.position = new Vector3(3.046f, 0.9f, 3.112f);
        Player1.transform.eulerAngles = new Vector3(0, 222.85f, 0);

        Player2.transform.position = new Vector3(-3.046f, 0.9f, -3.112f);
        Player2.transform.eulerAngles = new Vector3(0, 44.7019f, 0);

        // The player with at least as many round hits, player 1 on a tie, gets the full heal and
        // the other gets 90%. Example: life 60 and StartLife 100 give 60*0.0125 + 100*0.0125 = 2.0
        // for the leader and 1.8 for the other player.
        if(Player1.GetComponent<InputScript>().RoundHits >= Player2.GetComponent<InputScript>().RoundHits) //Player 1 has Round Bonus
        {
            addlife1 = (Player1.GetComponent<HealthScript>().life * 0.025f/2)+(Player1.GetComponent<HealthScript>().StartLife * 0.025f/2);
            addlife2 = ((Player2.GetComponent<HealthScript>().life * 0.025f/2) + (Player2.GetComponent<HealthScript>().StartLife * 0.025f/2))*0.9f;
        }
        else
        {
            addlife1 = ((Player1.GetComponent<HealthScript>().life * 0.025f/2) + (Player1.GetComponent<HealthScript>().StartLife * 0.025f/2))*0.9f;
            addlife2 = (Player2.GetComponent<HealthScript>().life * 0.025f/2) + (Player2.GetComponent<HealthScript>().StartLife * 0.025f/2);
        }




        Debug.Log("New life : " + Player1.GetComponent<HealthScript>().life.ToString());
        Player1.GetComponent<HealthScript>().GetLife(addlife1,0);
        Player2.GetComponent<HealthScript>().GetLife(addlife2,0);
        Player1.GetComponent<HealthScript>().GetEnergy(200);
        Player2.GetComponent<HealthScript>().GetEnergy(200);


        // Starting energy grows by 5% for each fight. Example: StartEnergy 100 becomes 105; with
        // MaxEnergyPool 108, the check 105*1.05 = 110.25 > 108 sets it to 108.
        Player1.GetComponent<HealthScript>().StartEnergy *= 1.05f;
        if(Player1.GetComponent<HealthScript>().StartEnergy*1.05f > Player1.GetComponent<HealthScript>().MaxEnergyPool)
        {
            Player1.GetComponent<HealthScript>().StartEnergy = Player1.GetComponent<HealthScript>().MaxEnergyPool;
        }

        Player2.GetComponent<HealthScript>().StartEnergy *= 1.05f;
        if (Player2.GetComponent<HealthScript>().StartEnergy*1.05f > Player2.GetComponent<HealthScript>().MaxEnergyPool)
        {
            Player2.GetComponent<HealthScript>().StartEnergy = Player2.GetComponent<HealthScript>().MaxEnergyPool;
        }



        // StartFight stays set during the walk-in, and Update clears it when the players meet.
        Player1.GetComponent<Animator>().SetBool("StartFight", true);
        Player2.GetComponent<Animator>().SetBool("StartFight", true);

        StopBool = false;
        MoveBool = true;


        BackToOldCam(false);
    }


    public void RedCornerOn()
    {
        if(!SkipStartBool)
        {
            // The ground lights may be unassigned, so they are turned off only when present.
            if (GroundLightsGO)
            {
                GroundLightsGO.SetActive(false);
            }

            FirstStartCamBigArena.SetActive(false);
            FirstStartCamSmallArena.SetActive(false);
            FirstStartCamMediumArena.SetActive(false);
            RedCornerStart.SetActive(true);

            StartCoroutine(StartBlueCornerOn(2.5f));
        }

    }

    IEnumerator StartBlueCornerOn(float waitTime)
    {
        if(!SkipStartBool)
        {
            yield return new WaitForSeconds(waitTime);
            BlueCornerOn();
        }

    }

    public void BlueCornerOn()
    {
        if(!SkipStartBool)
        {
            RedCornerStart.SetActive(false);
            BlueCornerStart.SetActive(true);

            StartCoroutine(StartFight(2.5f));
        }

    }

    IEnumerator StartFight(float waitTime)
    {
        if(!SkipStartBool)
        {
            yield return new WaitForSeconds(waitTime);
            FirstStartFight();
        }
    }

    /// <summary>
    /// Ends the intro: resets both animators, hides the intro camera and WomanGO, and places the
    /// players at their start positions with headings 180 degrees apart.
    /// </summary>
    public void FirstStartFight()
    {
        Player1.GetComponent<Animator>().SetBool("StartFight", false);
        Player2.GetComponent<Animator>().SetBool("StartFight", false);
        Player1.GetComponent<Animator>().SetBool("PlayerAhead", false);
        Player2.GetComponent<Animator>().SetBool("PlayerAhead", false);

        DisableAnimations();
        WomanGO.SetActive(false);
		BlueCornerStart.SetActive (false);
        MainCamera.SetActive(true);

        Player1.transform.position = StartPosPlayer1;
        Player1.transform.eulerAngles = new Vector3(0.0f, 230.0089f, 0.0f);

        Player2.transform.position = StartPosPlayer2;
        Player2.transform.eulerAngles = new Vector3(0.0f, 230.0089f + 180, 0);

        // From here on RoundTimer is this object, so later calls find the RoundTimer component
        // here.
        RoundTimer = gameObject;




        // StartFight is set again because DisableAnimations has just cleared it.
        Player1.GetComponent<Animator>().SetBool("StartFight", true);
        Player2.GetComponent<Animator>().SetBool("StartFight", true);


        // RandomRage is switched on only here; NextRound resets it between rounds and EnableALL
        // starts it again.
        Player1.GetComponent<RandomRage>().enabled = true;
        Player2.GetComponent<RandomRage>().enabled = true;


        MoveBool = true;

    }

    /// <summary>
    /// Stops all movement, clears the animator parameters of both players, and reloads their
    /// controller from the Resources folder. The parameters are cleared both before and after the
    /// swap, so both the old controller and the newly loaded one hold the reset values.
    /// </summary>
    public void DisableAnimations()
    {
        Debug.Log("Clear Animations");
        gameObject.GetComponent<PlayerMovement>().StopMovement();
        DisableAnimatorValues(Player1);
        DisableAnimatorValues(Player2);
      


        Player1.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("NewBoxerAC 1") as RuntimeAnimatorController;
        Player2.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("NewBoxerAC 1") as RuntimeAnimatorController;


        DisableAnimatorValues(Player1);
        DisableAnimatorValues(Player2);

        // Returns the time scale to 1, so the Time.deltaTime timers in Update run at normal speed.
        Time.timeScale = 1;
       


    }

    /// <summary>
    /// Sets every bool and integer that drives the boxer animator to false or 0, then resets the
    /// player's InputScript.
    /// </summary>
    private void DisableAnimatorValues(GameObject PlayerGO)
    {
        PlayerGO.GetComponent<Animator>().SetBool("Break", false);
        PlayerGO.GetComponent<Animator>().SetBool("ComboBool", false);
        PlayerGO.GetComponent<Animator>().SetBool("StepForward", false);
        PlayerGO.GetComponent<Animator>().SetBool("StepBackward", false);
        PlayerGO.GetComponent<Animator>().SetBool("StepRight", false);
        PlayerGO.GetComponent<Animator>().SetBool("StepLeft", false);
        PlayerGO.GetComponent<Animator>().SetBool("BlockUp", false);
        PlayerGO.GetComponent<Animator>().SetBool("BlockDown", false);
        PlayerGO.GetComponent<Animator>().SetInteger("Attack", 0);
        PlayerGO.GetComponent<Animator>().SetInteger("AttackInt", 0);
        PlayerGO.GetComponent<Animator>().SetBool("BigStepBackward", false);
        PlayerGO.GetComponent<Animator>().SetBool("VictoryBool", false);
        PlayerGO.GetComponent<Animator>().SetBool("SittingBool", false);
        PlayerGO.GetComponent<Animator>().SetBool("StopFightBool", false);
        PlayerGO.GetComponent<Animator>().SetBool("PlayerAhead", false);
        PlayerGO.GetComponent<Animator>().SetBool("TroubleBool", false);
        PlayerGO.GetComponent<Animator>().SetBool("DodgeBool", false);
        PlayerGO.GetComponent<Animator>().SetBool("DodgeHookBool", false);
        PlayerGO.GetComponent<Animator>().SetBool("DodgeRightHookBool", false);
        PlayerGO.GetComponent<Animator>().SetBool("StartFight", false);

        PlayerGO.GetComponent<InputScript>().ResetInputScript();
    }

    /// <summary>
    /// Swaps only player 1's controller and clears no parameters, unlike DisableAnimations.
    /// </summary>
    public void DisableAnimationPlayer1()
    {
        Debug.Log("NO ANIMATOR PLAYER 1");
        Player1.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("NewBoxerAC 1") as RuntimeAnimatorController;
    }
    public void DisableAnimationPlayer2()
    {
        Debug.Log("NO ANIMATOR PLAYER 2");
        Player2.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("NewBoxerAC 1") as RuntimeAnimatorController;
    }

    /// <summary>
    /// Takes away touch control and both players' input and resets their input state; EnableALL
    /// gives both back.
    /// </summary>
    public void DisableInputScript()
    {
        gameObject.GetComponent<TouchScript>().enabled = false;
        Player1.GetComponent<InputScript>().enabled = false;
        Player2.GetComponent<InputScript>().enabled = false;
        Player1.GetComponent<InputScript>().ResetInputScript();
        Player2.GetComponent<InputScript>().ResetInputScript();
    }

    public void DisableAI()
    {
        // EnableALL turns the AI back on.
        Player2.GetComponent<AI>().enabled = false;
        Player2.GetComponent<AI>().PunchTimer = 0;
    }

    /// <summary>
    /// The chairs and cameras are skipped when SkipCornerBool is set; then only the timer back to
    /// the main camera runs.
    /// </summary>
    public void ShowNextRoundQuipment()
    {
        if(!SkipCornerBool)
        {
            RedChair.SetActive(true);
            BlueChair.SetActive(true);
            WomanGO.SetActive(true);        

            StartOutViewTimerBool = true;
            RedViewTimerBool = true;
        }
        // StartNewRoundTimerBool follows SkipCornerBool: when the corners are shown it stays false
        // until RedConerView sets it.
        StartNewRoundTimerBool = SkipCornerBool;
    }

    /// <summary>
    /// Waits 1 s, then shows a short video ad when the round count is 3, 5, 8 or 11.
    /// </summary>
    IEnumerator ShowCommercial()
    {
        yield return new WaitForSeconds(1);


        if(gameObject.GetComponent<RoundTimer>().RoundsInt == 3)
        {
            gameObject.GetComponent<UnityTestAd1>().ShowShortVideoADS();
        }
        if (gameObject.GetComponent<RoundTimer>().RoundsInt == 5)
        {
            gameObject.GetComponent<UnityTestAd1>().ShowShortVideoADS();
        }
        if (gameObject.GetComponent<RoundTimer>().RoundsInt == 8)
        {
            gameObject.GetComponent<UnityTestAd1>().ShowShortVideoADS();
        }
        if (gameObject.GetComponent<RoundTimer>().RoundsInt == 11)
        {
            gameObject.GetComponent<UnityTestAd1>().ShowShortVideoADS();
        }
    }

    /// <summary>
    /// Ends a round: rings the bell, hides the combo buttons, stops movement, input and AI, and
    /// scores the round. It plays the break music after 0.5 s and calls NextRound1 once waitTime
    /// has passed in total.
    /// </summary>
    IEnumerator StopFight(float waitTime)
    {
        SoundsGO.GetComponent<Sounds>().EndRoundBoxingBell();
        gameObject.GetComponent<ComboBarsScript>().HideComboBtns();
        GameLogicGO.GetComponent<PlayerMovement>().enabled = false;

        Player1.GetComponent<Animator>().SetBool("StopFightBool", true);
        Player2.GetComponent<Animator>().SetBool("StopFightBool", true);

        // Ties go to player 1. CalcRoundText reads the KO counts before they are set to zero
        // below, and RoundHits are set to zero in both branches so that the next round counts from
        // zero.
        if(Player1.GetComponent<InputScript>().RoundHits >= Player2.GetComponent<InputScript>().RoundHits)//Player 1 wins
        {
            Player1.GetComponent<Animator>().SetBool("PlayerAhead", true);
            Player2.GetComponent<Animator>().SetBool("PlayerAhead", false);
            gameObject.GetComponent<RoundPoints>().CalcRoundText(true, KOPlayer1ThisRound,KOPlayer2ThisRound);


            Player1.GetComponent<InputScript>().RoundHits = 0;
            Player2.GetComponent<InputScript>().RoundHits = 0;
        }
        else
        {
            Player1.GetComponent<Animator>().SetBool("PlayerAhead", false);
            Player2.GetComponent<Animator>().SetBool("PlayerAhead", true);
            gameObject.GetComponent<RoundPoints>().CalcRoundText(false, KOPlayer1ThisRound,KOPlayer2ThisRound);

            Player1.GetComponent<InputScript>().RoundHits = 0;
            Player2.GetComponent<InputScript>().RoundHits = 0;
        }

        KOPlayer1ThisRound = 0;
        KOPlayer2ThisRound = 0;

        Player1.GetComponent<InputScript>().HitStrike = 0;
        Player2.GetComponent<InputScript>().HitStrike = 0;

        DisableInputScript();
        DisableAI();

        yield return new WaitForSeconds(0.5f);
        SoundsGO.GetComponent<Sounds>().MusicBetweenRounds();
        // With waitTime 2.5 this waits another 2.0 s, so NextRound1 runs 2.5 s after the bell.
        yield return new WaitForSeconds(waitTime-0.5f);

        NextRound1();
    }

    /// <summary>
    /// Handles the end of a round: StopFight and ShowCommercial run side by side, while rage, the
    /// attack value, ring markers and the KO and super-punch borders are reset at once, and a
    /// banner shows until EnableALL hides it.
    /// </summary>
    public void NextRound()
    {
        StartCoroutine(StopFight(2.5f));
        StartCoroutine(ShowCommercial());

        Player1.GetComponent<RandomRage>().Reset();
        Player2.GetComponent<RandomRage>().Reset();


        Player1.GetComponent<Animator>().SetInteger("Attack", 0);
        Player2.GetComponent<Animator>().SetInteger("Attack", 0);

        RingPositionsGO.SetActive(false);

        KOBarBorder1.SetActive(false);
        KOBarBorder2.SetActive(false);
        SuperPunchBorder.SetActive(false);

        gameObject.GetComponent<GameSceneADS>().ShowBanner();



    }

    /// <summary>
    /// Sets up the break: opens the break cameras through ShowNextRoundQuipment, seats the players
    /// in their corners, heals them, raises their energy and resets the round timer.
    /// </summary>
    public void NextRound1()
    {
        // StartGameBool is cleared so that Update does not walk the seated players; BackToOldCam
        // sets it again.
        StartGameBool = false;

        ShowNextRoundQuipment();
        DisableAnimations();
        Player1.GetComponent<Animator>().SetBool("BlockUp", false);
        Player2.GetComponent<Animator>().SetBool("BlockUp", false);
        Player1.GetComponent<Animator>().SetBool("StopFightBool", false);
        Player2.GetComponent<Animator>().SetBool("StopFightBool", false);

        Player1.GetComponent<Animator>().SetBool("PlayerAhead", false);
        Player2.GetComponent<Animator>().SetBool("PlayerAhead", false);

        // SittingBool is set after DisableAnimations, so that the reset does not clear it.
        Player1.GetComponent<Animator>().SetBool("SittingBool", true);
        Player2.GetComponent<Animator>().SetBool("SittingBool", true);

        Player1.transform.position = new Vector3(3.14f, 1.09f, 3.213f);
        Player1.transform.eulerAngles = new Vector3(0.0f, 230.0089f, 0.0f);

        Player2.transform.position = new Vector3(-3.14f, 1.09f, -3.213f);
        Player2.transform.eulerAngles = new Vector3(0.0f, 44.7019f, 0);


        NextRoundCamGO.SetActive(true);
        MainCamera.SetActive(false);

        if( PlayerPrefs.GetInt("PowerUps")> 0)
        {
            PowerUpBtnGo.SetActive(true);
        }


        // Player 2 gets a larger share of its current life. Example: life 60 and StartLife 100
        // give 60*0.125 + 10 = 17.5 for player 1 and 60*0.145 + 10 = 18.7 for player 2.
        addlife1 = (Player1.GetComponent<HealthScript>().life * 0.125f) + (Player1.GetComponent<HealthScript>().StartLife * 0.1f);
        addlife2 =  (Player2.GetComponent<HealthScript>().life * 0.145f) + (Player2.GetComponent<HealthScript>().StartLife * 0.1f);


       

        Debug.Log("New life : " + Player1.GetComponent<HealthScript>().life.ToString());

        Player1.GetComponent<HealthScript>().GetLife(addlife1,0);
        Player2.GetComponent<HealthScript>().GetLife(addlife2, 0);

        Player1.GetComponent<HealthScript>().GetEnergy(200);
        Player2.GetComponent<HealthScript>().GetEnergy(200);

        // Example: StartEnergy 100 becomes 110; with MaxEnergyPool 115, the check 110*1.1 = 121 >
        // 115 sets it to 115.
        Player1.GetComponent<HealthScript>().StartEnergy *= 1.1f;
        if (Player1.GetComponent<HealthScript>().StartEnergy * 1.1f > Player1.GetComponent<HealthScript>().MaxEnergyPool)
        {
            Player1.GetComponent<HealthScript>().StartEnergy = Player1.GetComponent<HealthScript>().MaxEnergyPool;
        }

        Player2.GetComponent<HealthScript>().StartEnergy *= 1.1f;
        if (Player2.GetComponent<HealthScript>().StartEnergy*1.1f > Player2.GetComponent<HealthScript>().MaxEnergyPool)
        {
            Player2.GetComponent<HealthScript>().StartEnergy = Player2.GetComponent<HealthScript>().MaxEnergyPool;
        }


        RoundTimer.GetComponent<RoundTimer>().ResetTimer();

        // These arm the walk-in, which starts once BackToOldCam sets StartGameBool at the end of
        // the break.
        StopBool = false;
        MoveBool = true;
    }

    /// <summary>
    /// Update calls this 2.5 s after the players meet. It clears StartFight and returns the round
    /// timer, AI, movement, input, touch, combo buttons and rage to play, shows the ring borders,
    /// and hides the power-up button and the banner.
    /// </summary>
    public void EnableALL()
    {
        Player1.GetComponent<Animator>().SetBool("StartFight", false);
        Player2.GetComponent<Animator>().SetBool("StartFight", false);

        RoundTimer.GetComponent<RoundTimer>().enabled = true;
        Player2.GetComponent<AI>().enabled = true;
        GameLogicGO.GetComponent<PlayerMovement>().enabled = true;

        Player1.GetComponent<InputScript>().enabled = true;
        Player2.GetComponent<InputScript>().enabled = true;

        Player1.GetComponent<InputScript>().CantAttackBool = false;
        Player2.GetComponent<InputScript>().CantAttackBool = false;

        gameObject.GetComponent<TouchScript>().enabled = true;
        gameObject.GetComponent<ComboBarsScript>().ShowComboBtns();
        Player1.GetComponent<RandomRage>().StartAgain();
        Player2.GetComponent<RandomRage>().StartAgain();

        BigPlayerBorderGO.SetActive(true);
        RingPositionsGO.SetActive(true);

        SuperPunchBorder.SetActive(true);
        PowerUpBtnGo.SetActive(false);

        gameObject.GetComponent<GameSceneADS>().HideBanner();

    }

    /// <summary>
    /// Gates the walk-in in Update: BackToOldCam sets it, and NextRound1 and ChallangeNextFight
    /// clear it.
    /// </summary>
    public bool StartGameBool;
    private float StartDelayTimer;
    /// <summary>
    /// While set, Update adds frame time to StartDelayTimer and calls EnableALL once it passes 2.5
    /// s.
    /// </summary>
    private bool StartDelaybool;
    /// <summary>
    /// Break timers: each flag makes Update add Time.deltaTime to its timer, and the timer goes
    /// back to zero when it fires.
    /// </summary>
    private bool StartOutViewTimerBool, RedViewTimerBool, StartNewRoundTimerBool;
    private float OutViewTimer, RedViewTimer, StartNewRoundTimer;

    /// <summary>
    /// Acts only when the corners are not skipped: it moves the break view from NextRoundCamGO to
    /// BlueCornerCam and shows the round points.
    /// </summary>
    private void OutsideViewNextRound(bool DoItOnce)
    {
        if (!SkipCornerBool &&!DoItOnce)
        {
            DoItOnce = true;
            BlueCornerCam.SetActive(true);
            NextRoundCamGO.SetActive(false);
            RoundPointsGO.SetActive(true);
        }
    }

    /// <summary>
    /// Switches to the red corner view and arms the 3 s timer in Update that ends in BackToOldCam.
    /// </summary>
    public void RedConerView(bool DoItOnce)
    {
        if (DoItOnce == false)
        {
            BlueCornerCam.SetActive(false);
            RedCornerCam.SetActive(true);
            DoItOnce = true;
            StartNewRoundTimerBool = true;
        }
    }

    /// <summary>
    /// Ends the break or the challenge setup. It turns the main camera back on, returns the players
    /// to StartPos and hides the chairs and WomanGO. It changes the animators from sitting to
    /// StartFight and sets StartGameBool, so that Update starts the walk-in.
    /// </summary>
    public void BackToOldCam(bool DoItOnce)
    {
        if (DoItOnce == false)
        {
            MainCamera.SetActive(true);
            RedCornerCam.SetActive(false);
            DoItOnce = true;

            Player1.transform.position = StartPosPlayer1;
            Player2.transform.position = StartPosPlayer2;

            RedChair.SetActive(false);
            BlueChair.SetActive(false);
            WomanGO.SetActive(false);


            Player1.GetComponent<Animator>().SetBool("SittingBool", false);
            Player2.GetComponent<Animator>().SetBool("SittingBool", false);

            Player1.GetComponent<Animator>().SetBool("StartFight", true);
            Player2.GetComponent<Animator>().SetBool("StartFight", true);

            StartGameBool = true;
            Debug.Log("NEEEEW ANIMC");

            RoundPointsGO.SetActive(false);
        }

    }



    /// <summary>
    /// Break cameras run on timers counted from the break start: the outside view at 7 s, the red
    /// corner at 10 s, and the main camera 3 s after the red corner, or after the skipped corner.
    /// </summary>
    void Update () 
    {

        if(!SkipCornerBool || StartNewRoundTimerBool)
        {
            // The outside view and red view timers both count from the moment
            // ShowNextRoundQuipment sets their flags, so the red view at 10 s comes 3 s after the
            // outside view at 7 s.
            if (StartOutViewTimerBool)
            {
                OutViewTimer += Time.deltaTime;
                if (OutViewTimer > 7.0f)
                {
                    OutsideViewNextRound(false);
                    OutViewTimer = 0f;
                    StartOutViewTimerBool = false;
                }

            }
            if (RedViewTimerBool)
            {
                RedViewTimer += Time.deltaTime;
                if (RedViewTimer > 10.0f)
                {
                    RedConerView(false);
                    RedViewTimer = 0f;
                    RedViewTimerBool = false;

                }

            }
            if (StartNewRoundTimerBool)
            {
                StartNewRoundTimer += Time.deltaTime;
                if (StartNewRoundTimer > 3.0f)
                {
                    BackToOldCam(false);
                    StartNewRoundTimer = 0f;
                    StartNewRoundTimerBool = false;
                }

            }
        }
        
            

        if (StartGameBool)
        {
            

            if(StartDelaybool)
            {
                
                StartDelayTimer += Time.deltaTime;
                if (StartDelayTimer > 2.5f)
                {
                    EnableALL();
                    StartDelaybool = false;
                    StartDelayTimer = 0f;
                    SoundGo.GetComponent<Sounds>().BoxingBell();
                }
            }

            if(!StopBool)
            {
                // Example: the start positions are about 6.45 units apart, and the players close
                // the gap at 2.2 units per second, so they reach 1.375 units after about 2.3 s.
                float distancePlayers = Vector3.Distance(Player1.transform.position, Player2.transform.position);

                // Meeting ends the walk-in until NextRound1 or ChallangeNextFight clears StopBool
                // again.
                if(distancePlayers < 1.375f)
                {
                    StopBool = true;
                    MoveBool = false;
                    StartDelaybool = true;

                    Player1.GetComponent<Animator>().SetBool("StartFight", false);
                    Player2.GetComponent<Animator>().SetBool("StartFight", false);
                }

                if(MoveBool)
                {


                    // Each player moves 1.1 units per second along the line toward the other,
                    // whatever the frame rate.
                    Vector3 directionToTarget2 = Player2.transform.position - Player1.transform.position;
                    Vector3 DirToTarget1= Player1.transform.position - Player2.transform.position;

                    Player1.transform.position = Player1.transform.position - DirToTarget1.normalized * 1.1f * Time.deltaTime;
                    Player2.transform.position = Player2.transform.position - directionToTarget2.normalized * 1.1f * Time.deltaTime;

                }
            }
        }
    }
}
