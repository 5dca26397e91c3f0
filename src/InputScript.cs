/*
 * Runs one fighter in a two-fighter match. It turns punch, combo and super-punch requests into
 * Animator parameters, a queue of attack codes, block rolls for the opponent and, once HeadBool or
 * BodyBool is set, into damage, sounds, camera shake and hit effects. Each instance reads and
 * writes the opponent's InputScript through OtherPlayer: it locks the opponent's attacks, raises
 * its guard and clears its queue, so both fighters share state through these public fields.
 * Requests that arrive while the fighter is busy go into AttackList, and AttackListFunc replays
 * them one at a time, called from Update after the lockout or from CancleAttack. Update resolves
 * blocks and hits every frame, fills player one's combo and super-punch bars, and ends by ticking
 * BlockFunc.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InputScript : MonoBehaviour {
	/// <summary>
	/// Percentage compared with a 0 to 100 roll in BlockingCalc: when it is at least the roll, the
	/// opponent raises a head block. 100 blocks every time, as AutoBlockingON sets.
	/// EnemyBlockChanceBody plays the same part in BlockingBodyCalc.
	/// </summary>
	public float EnemyBlockChance;
	public float EnemyBlockChanceBody;
	public bool LowLegKickBlock = false;
	public bool LowKickHard1 = false;
	public bool HeadLegKickRightBool = false;

	public bool LegBlockBool = false;
	/// <summary>
	/// Percentage used by player one's BlockFunc: once a second, a roll between 1 and 100 at or
	/// below this value drops the held block.
	/// </summary>
	public float BlockOffChance;
	public bool BlockBodyBool = false;
	public bool BlockHeadBool = false;
	/// <summary>
	/// One timer shared by the 0.5 second no-block window and both block-hold timers in BlockFunc,
	/// and reset by MyResetBlock and MyResetBodyBlock.
	/// </summary>
	public float BlockTimer = 0.0f;
	public bool BlockUPBool = false;
	public bool BlockDownBool = false;
	/// <summary>
	/// Set by CancleAttack when a queued attack is dispatched, and cleared when layer 3 reaches
	/// "NoAttack". DodgeStartFunc and its variants refuse to dodge while the opponent has this set.
	/// </summary>
	public bool NextAttackBool;

	/// <summary>
	/// True when a new attack may start at once. The attack methods clear it when they start an
	/// animation, and while it is false, presses are queued in AttackList instead.
	/// </summary>
	public bool AttackAgainBool;
	/// <summary>
	/// Set on this fighter by the opponent when the opponent attacks. Update counts CantAttackTimer
	/// up while it is set, then clears it and dispatches the next queued attack: after 0.5 s for
	/// player one and 0.75 s otherwise.
	/// </summary>
	public bool CantAttackBool;
	public bool CantAttackDelay;
	public float CantAttackTimer = 0.0f;
	/// <summary>
	/// Queue of attack codes, head first. Codes 1 to 12 are the single punches, 13 is the big step
	/// backward, 14 to 19 are Combo1 to Combo6, and 30 to 32 are the super punches, as the switch
	/// in AttackListFunc maps them.
	/// </summary>
	public List<int> AttackList = new List<int> ();
	/// <summary>
	/// Only index 0 is read, by PunchEnergy, so every punch costs the same energy.
	/// </summary>
	public List<int> AttacEnergykList = new List<int> ();
	public List<float> AttackDamageList = new List<float>();
	/// <summary>
	/// Unscaled damage values, filled in Awake so that RecalcDamage can rescale without
	/// compounding.
	/// </summary>
	public List<float> StartAttackDamageList = new List<float>();
	public List<int> ComboListInt = new List<int> ();

	public Animator PlayerAnim;
	public GameObject PlayerMovementGO;
	public int RecordTurnInt;

	public GameObject OtherPlayer;
	public bool AIBool = false;
	public bool HeadBool;
	public bool BodyBool;
	public bool NoBlockBool = false;
	public bool HeadPunchBool = false;
	public bool BodyPunchBool;
	/// <summary>
	/// One-shot direction flags. An attack sets one flag, and Update uses it to pick the opponent's
	/// reaction animation, block animation or hit effect, then clears it.
	/// </summary>
	bool FrontBool = false;
	bool UpBool = false;
	bool LeftBool = false;
	bool RightBool = false;
	bool BodyLeftBool = false;
	bool BodyRightBool = false;
	public bool Player1Bool =false;

	public GameObject LeftHitDrops;
	public GameObject RightHitDrops;
	public GameObject FrontHitDrops;

	public GameObject LeftHitBlood;
	public GameObject RightHitBlood;
	public GameObject FrontHitBlood;
	public bool BloodDropsBool;

	/// <summary>
	/// Hits and blocks counted within the current 5 second window of HitStrikeTimer. Update pushes
	/// the fighters apart when it reaches 4.
	/// </summary>
	public int HitStrike = 0;
	public float HitStrikeTimer = 0.0f;
	public int TotalHits;
	public int TotalBlocks;
	/// <summary>
	/// Damage of the attack now under way, set when the attack starts and read only when Update
	/// resolves the hit or block. A later attack that starts before resolution overwrites it.
	/// </summary>
	float SendDamage;

	public GameObject ComboBtn1;
	public GameObject ComboBtn2;
	public GameObject ComboBtn3;
	public Image ComboBar;
	public int ComboBarHits = 0;
	public int ComboBarInterval;
	float ComboBarMultiplicator;

	public GameObject SuperPunchBtn1;
	public GameObject SuperPunchBtn2;
	public GameObject SuperPunchBtn3;
	public Image SuperPunchBar;
	public GameObject SuperPunchBorder;
	public int SuperPunchIntervall;
	public int SuperPunchHits = 0;
	/// <summary>
	/// Bar width in pixels per super-punch hit, set in Awake from the bar's full width.
	/// </summary>
	float SuperBarMultiplicator;
	public GameObject MainCameraGO;

	/// <summary>
	/// Percentage applied to every AttackDamageList entry in Awake and in RecalcDamage, so 100
	/// keeps the values as set.
	/// </summary>
	public float DamagePercentage;
	public float AddRageDamageValue;
	/// <summary>
	/// Damage multiplier in Update's hit and block formulas. The combos set it to 2, and
	/// CancleAttack sets it back to 1 when ComboCounter runs out.
	/// </summary>
	public float AddComboDamage;
	public GameObject RightHandCollider;
	public GameObject LeftHandCollider;
	/// <summary>
	/// Remaining attacks in the active combo. A started combo adds 3, or 5 for Combo6, and
	/// CancleAttack subtracts one per call until the combo ends below 1.
	/// </summary>
	public int ComboCounter;
	float StartBlockChance;
	public float addDelayTime;

	public bool DodgeBool = false;
	/// <summary>
	/// Compared with a roll between 0 and about 166.7 in the dodge methods, so a value of 50
	/// succeeds roughly 30% of the time.
	/// </summary>
	public float DodgeChance;
	public int RoundHits;
	public float DefenseF;

	/// <summary>
	/// Damage multipliers for the normal punches, read from PlayerPrefs in Awake for player one and
	/// set only when the stored perk value is 2.
	/// </summary>
	public float ADDHookPerkDamage = 0;
	public float ADDJabPerkDamage = 0;
	public float ADDUppercutPerkDamage = 0;

	/// <summary>
	/// Number of hits removed from the super-punch threshold in SuperPunchBarFunc. It is read from
	/// PlayerPrefs only when the last scene was 10.
	/// </summary>
	int SuperPunchesSkillTree = 0;
	float SuperComboSkillTreeBonusDamage = 0;

	/// <summary>
	/// Runs once before play. For player one it sizes the super bar and reads the skill-tree and
	/// perk settings. For every fighter it scales AttackDamageList by DamagePercentage. The perk
	/// keys are reset here, so a perk applies only to the match in which it is first read.
	/// </summary>
	void Awake (){
		if (Player1Bool) {
			ComboBar.gameObject.SetActive(true);
			RectTransform TransformSize = (RectTransform)SuperPunchBar.GetComponent (typeof(RectTransform));
			// Pixels per hit, from the bar's configured width: width 300 and SuperPunchIntervall
			// 10 give 30 per hit. The bar is then shrunk to zero width until hits land.
			SuperBarMultiplicator = TransformSize.sizeDelta.x / SuperPunchIntervall;
			TransformSize.sizeDelta = new Vector2 (0, TransformSize.sizeDelta.y);
			int ScenInt = PlayerPrefs.GetInt ("LastScene");
			if (ScenInt == 10) {//SkilltreeActiv
				SuperPunchesSkillTree = PlayerPrefs.GetInt ("POWERPUNCH") ;
				SuperComboSkillTreeBonusDamage = PlayerPrefs.GetInt ("COMBOS") ;
				// SuperComboSkillTreeBonusDamage is a float, so the division is not truncated:
				// COMBOS = 2 gives 1 + 50 / 100 = 1.5.
				SuperComboSkillTreeBonusDamage = 1 + SuperComboSkillTreeBonusDamage * 25 / 100;
			}
		}
		// Keeps a copy of the base values for RecalcDamage. The copy is only made when the last
		// scene was 50.
		if (PlayerPrefs.GetInt ("LastScene") == 50) {
			for( int i = 0; i < AttackDamageList.Count; i++){
				StartAttackDamageList.Add( AttackDamageList [i] );
			}
		}
		// Scales in place, so calling this twice would compound. For example, base 20 at
		// DamagePercentage 80 becomes 16. RecalcDamage instead recomputes from
		// StartAttackDamageList.
		for( int i = 0; i < AttackDamageList.Count; i++){
			AttackDamageList [i] = AttackDamageList [i] * DamagePercentage / 100;
		}

		StartBlockChance = EnemyBlockChance;
		if (Player1Bool) {
			// Only a stored value of exactly 2 is taken as the multiplier, and any other value
			// leaves the field at its current value.
			if (PlayerPrefs.GetFloat ("HookPerk") == 2) {
				ADDHookPerkDamage = PlayerPrefs.GetFloat ("HookPerk");
			}
			if (PlayerPrefs.GetFloat ("JabPerk") == 2) {
				ADDJabPerkDamage = PlayerPrefs.GetFloat ("JabPerk");
			}
			if (PlayerPrefs.GetFloat ("UppercutPerk") == 2) {
				ADDUppercutPerkDamage = PlayerPrefs.GetFloat ("UppercutPerk");
			}
			// Writing 1 back means the next Awake finds no perk at 2 and keeps the field defaults.
			PlayerPrefs.SetFloat ("HookPerk", 1);
			PlayerPrefs.SetFloat ("JabPerk", 1);
			PlayerPrefs.SetFloat ("UppercutPerk", 1);
		}
	}
	public int ReplayAttackNow;
	public int ReplayAttack;
	/// <summary>
	/// Lets other code overwrite the code that Update copies into ReplayAttack when a hit lands.
	/// </summary>
	public void ZReplayAttackFunction(int ReplayInt){
		ReplayAttackNow = ReplayInt;
	}


	/// <summary>
	/// Rolls a dodge only when layer 1 is in "New State", layer 2 is in "Fight Stance 4", and the
	/// opponent has an empty queue and no pending NextAttackBool. On success it stops movement,
	/// records any turn through StopAnimOnHit and, if the opponent has more than 15 energy, sets
	/// the opponent animator's "DodgeBool" with layer 1 at full weight. CancleDodge undoes this on
	/// the animator of the object it runs on.
	/// </summary>
	public void DodgeStartFunc (){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State"))
			if (PlayerAnim.GetCurrentAnimatorStateInfo (2).IsName ("Fight Stance 4")) {
				if (OtherPlayer.GetComponent<InputScript>().AttackList.Count == 0 && !OtherPlayer.GetComponent<InputScript>().NextAttackBool) {
					// Random.Range over 0 to 10000 divided by 60 gives 0 to about 166.67, so
					// DodgeChance is not a plain percentage: 100 succeeds about 60% of the time.
					float DodgeRan = Random.Range (0.0f, 10000.0f);
					DodgeRan = DodgeRan / 60;
					if (DodgeChance >= DodgeRan) {
						PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
						StopAnimOnHit ();
						if (gameObject.GetComponent<InputScript> ().enabled)
						{
							// The energy check comes after StopAnimOnHit and StopMovement, so a
							// successful roll with the opponent at 15 energy or less still stops
							// the fighters but starts no dodge.
							if (OtherPlayer.GetComponent<HealthScript> ().energy > 15) {
								OtherPlayer.GetComponent<Animator> ().SetLayerWeight (1, 1); 
								DodgeBool = true;
								OtherPlayer.GetComponent<Animator> ().SetBool ("DodgeBool", true);
							}
						}
					}
				}
			}
	}

	/// <summary>
	/// Same gates and roll as DodgeStartFunc, but it sets "DodgeHookBool", which CancleHooksDodge
	/// clears. Here StopAnimOnHit runs before StopMovement.
	/// </summary>
	public void DodgeHooksFunc (){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State"))
			if (PlayerAnim.GetCurrentAnimatorStateInfo (2).IsName ("Fight Stance 4")) {
				if (OtherPlayer.GetComponent<InputScript>().AttackList.Count == 0 && !OtherPlayer.GetComponent<InputScript>().NextAttackBool) {
					float DodgeRan = Random.Range (0.0f, 10000.0f);
					DodgeRan = DodgeRan / 60;
					if (DodgeChance >= DodgeRan) {
						StopAnimOnHit ();
						PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
						if (gameObject.GetComponent<InputScript> ().enabled) {
							if (OtherPlayer.GetComponent<HealthScript> ().energy > 15) {
								OtherPlayer.GetComponent<Animator> ().SetLayerWeight (1, 1); 
								DodgeBool = true;
								OtherPlayer.GetComponent<Animator> ().SetBool ("DodgeHookBool", true);
							}
						}
					}
				}
			}
	}

	/// <summary>
	/// Rebuilds each damage value from its stored base, so it can be called after DamagePercentage
	/// changes without compounding. With 80 and base 20 it gives 16 each time. When
	/// StartAttackDamageList was not filled in Awake, the loop does nothing.
	/// </summary>
	public void RecalcDamage(){
		for( int i = 0; i < StartAttackDamageList.Count; i++){
			AttackDamageList [i] = StartAttackDamageList[i] * DamagePercentage / 100;
		}
	}

	/// <summary>
	/// Same gates and roll as DodgeHooksFunc, but it drives "DodgeRightHookBool", which
	/// CancleHooksRightDodge clears.
	/// </summary>
	public void DodgeHooksRightFunc (){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State"))
			if (PlayerAnim.GetCurrentAnimatorStateInfo (2).IsName ("Fight Stance 4")) {
				if (OtherPlayer.GetComponent<InputScript>().AttackList.Count == 0 && !OtherPlayer.GetComponent<InputScript>().NextAttackBool) {
					float DodgeRan = Random.Range (0.0f, 10000.0f);
					DodgeRan = DodgeRan / 60;
					if (DodgeChance >= DodgeRan) {
						StopAnimOnHit ();
						PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
						if (gameObject.GetComponent<InputScript> ().enabled) {
							if (OtherPlayer.GetComponent<HealthScript> ().energy > 15) {
								OtherPlayer.GetComponent<Animator> ().SetLayerWeight (1, 1); 
								DodgeBool = true;
								OtherPlayer.GetComponent<Animator> ().SetBool ("DodgeRightHookBool", true);
							}
						}
					}
				}
			}
	}
	/// <summary>
	/// Ends a hook dodge on this object's own Animator. Layer 1 goes back to 0.8, the weight that
	/// Update also restores after super punches.
	/// </summary>
	public void CancleHooksDodge(){
		StopAnimOnHit ();
		PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
		GetComponent<Animator> ().SetLayerWeight (1, 0.8f);
		DodgeBool = false;
		gameObject.GetComponent<Animator> ().SetBool ("DodgeHookBool", false);

	}
	/// <summary>
	/// Ends the straight dodge started through DodgeStartFunc and clears DodgeBool, which
	/// SendAttack checks.
	/// </summary>
	public void CancleDodge(){
		StopAnimOnHit ();
		PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
		GetComponent<Animator> ().SetLayerWeight (1, 0.8f);
		DodgeBool = false;
		gameObject.GetComponent<Animator> ().SetBool ("DodgeBool", false);
	}
	/// <summary>
	/// Ends the right-hook dodge, with the same reset steps as the two methods above.
	/// </summary>
	public void CancleHooksRightDodge(){
		StopAnimOnHit ();
		PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
		GetComponent<Animator> ().SetLayerWeight (1, 0.8f);
		DodgeBool = false;
		gameObject.GetComponent<Animator> ().SetBool ("DodgeRightHookBool", false);
	}


	/// <summary>
	/// Hides a combo button by turning off both its Image and its Button. ComboBarFunc turns them
	/// back on. Update changes only the Button and the tint, so a hidden button stays invisible.
	/// </summary>
	void HideUIComboButton1(){
		ComboBtn1.GetComponent<Image> ().enabled = false;
		ComboBtn1.GetComponent<Button> ().enabled = false;
	}
	void HideUIComboButton2(){
		ComboBtn2.GetComponent<Image> ().enabled = false;
		ComboBtn2.GetComponent<Button> ().enabled = false;
	}
	void HideUIComboButton3(){
		ComboBtn3.GetComponent<Image> ().enabled = false;
		ComboBtn3.GetComponent<Button> ().enabled = false;
	}
	/// <summary>
	/// The super buttons are tested for presence first, so a fighter without them assigned can
	/// still call the super punches.
	/// </summary>
	void HideUISuperButton1(){
		if (SuperPunchBtn1) {
			SuperPunchBtn1.GetComponent<Image> ().enabled = false;
			SuperPunchBtn1.GetComponent<Button> ().enabled = false;
		}
	}
	void HideUISuperButton2(){
		if (SuperPunchBtn2) {
			SuperPunchBtn2.GetComponent<Image> ().enabled = false;
			SuperPunchBtn2.GetComponent<Button> ().enabled = false;
		}
	}
	void HideUISuperButton3(){
		if (SuperPunchBtn3) {
			SuperPunchBtn3.GetComponent<Image> ().enabled = false;
			SuperPunchBtn3.GetComponent<Button> ().enabled = false;
		}
	}
	int ComboBarBtnCounter = 0;
	int SuperPunchBtnCounter = 0;
	/// <summary>
	/// Player one only. Each landed hit adds one, and reaching ComboBarInterval reveals the next
	/// combo button in the cycle 1, 2, 3, then back to 1, and empties the bar.
	/// </summary>
	void ComboBarFunc(){
		if (Player1Bool) {
			ComboBarHits++;
			if (ComboBarHits >= ComboBarInterval) {
				ComboBarBtnCounter++;

				if (ComboBarBtnCounter == 1) {
					ComboBtn1.GetComponent<Image> ().enabled = true;
					ComboBtn1.GetComponent<Button> ().enabled = true;
				}
				if (ComboBarBtnCounter == 2) {
					ComboBtn2.GetComponent<Image> ().enabled = true;
					ComboBtn2.GetComponent<Button> ().enabled = true;
				}
				if (ComboBarBtnCounter == 3) {
					ComboBtn3.GetComponent<Image> ().enabled = true;
					ComboBtn3.GetComponent<Button> ().enabled = true;
					ComboBarBtnCounter = 0;
				}
				ComboBarHits = 0;
			}
			RectTransform TransformSize = (RectTransform)ComboBar.GetComponent (typeof(RectTransform));
			float CBHits = ComboBarHits;
			float CBInterval = ComboBarInterval;
			float CalcFinal = CBHits / CBInterval;
			// The bar is scaled rather than resized. With interval 5, four hits give scale 0.8,
			// and the fifth reveals a button and drops the scale to 0.
			TransformSize.localScale = new Vector3 (CalcFinal, CalcFinal, CalcFinal);
		}
	}
	/// <summary>
	/// Player one only. This works like ComboBarFunc for the three super buttons, but the threshold
	/// is lowered by the skill tree and the bar is drawn by width.
	/// </summary>
	void SuperPunchBarFunc(){
		if (Player1Bool) {
			SuperPunchHits++;
			// With SuperPunchIntervall 10 and SuperPunchesSkillTree 2, the eighth hit reveals a
			// button and the count restarts.
			if (SuperPunchHits >= SuperPunchIntervall - SuperPunchesSkillTree) {
				SuperPunchBtnCounter++;

				if (SuperPunchBtnCounter == 1) {
					SuperPunchBtn1.GetComponent<Image> ().enabled = true;
					SuperPunchBtn1.GetComponent<Button> ().enabled = true;
				}
				if (SuperPunchBtnCounter == 2) {
					SuperPunchBtn2.GetComponent<Image> ().enabled = true;
					SuperPunchBtn2.GetComponent<Button> ().enabled = true;
				}
				if (SuperPunchBtnCounter == 3) {
					SuperPunchBtn3.GetComponent<Image> ().enabled = true;
					SuperPunchBtn3.GetComponent<Button> ().enabled = true;
					SuperPunchBtnCounter = 0;
				}
				SuperPunchHits = 0;
			}
			RectTransform TransformSize = (RectTransform)SuperPunchBar.GetComponent (typeof(RectTransform));
			// The width uses the per-hit pixels computed from the full interval, so with the
			// numbers above seven hits show 210 of 300 pixels before the eighth hit resets the
			// bar.
			TransformSize.sizeDelta = new Vector2 (SuperPunchHits * SuperBarMultiplicator, TransformSize.sizeDelta.y);
		}
	}

	/// <summary>
	/// Scratch flag for StartBigStepBackward's scan of the queue.
	/// </summary>
	public bool ListTrue = false;
	/// <summary>
	/// Runs the step at once when the queue is empty or when code 13 is its head, which is the case
	/// when AttackListFunc dispatches it. Only player one moves: its PlayerMovement is stopped and
	/// flagged, and the opponent's guard is lowered. Otherwise code 13 is appended, at most once
	/// per queue.
	/// </summary>
	public void StartBigStepBackward(){
		ListTrue = false;
		if (AttackList.Count == 0 || AttackList [0] == 13) {
			if (Player1Bool) {
				Debug.Log ("BIIIIGStepBackward START");
				PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
				OtherPlayer.GetComponent<Animator> ().SetBool ("BlockUp", false);
				OtherPlayer.GetComponent<Animator> ().SetBool ("BlockDown", false);
				PlayerMovementGO.GetComponent<PlayerMovement> ().BigStepBackwardPlayer1 = true;
				PlayerMovementGO.GetComponent<PlayerMovement> ().BackWardTimer = 0;
				PlayerAnim.SetBool ("BigStepBackward", true);
			}
		} else {

			// Prevents duplicates: for a queue [4, 13], ListTrue becomes true and nothing is
			// added.
			for (int i = 0; i < AttackList.Count - 0; i++) {
				if (AttackList [i] == 13) {
					ListTrue = true;
				}
			}
			if (!ListTrue) {
				AttackList.Add (13);
				CantAttackDelay = true;
			}
		}
	}
	/// <summary>
	/// Ends the step for player one. It clears the animator flag, hands over to the end-of-step
	/// state in PlayerMovement and lowers the opponent's guard again.
	/// </summary>
	public void BigStepBackward(){
		if (Player1Bool) {
			Debug.Log ("BIIIIGStepBackward");
			PlayerAnim.SetBool ("BigStepBackward", false);
			PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
			PlayerMovementGO.GetComponent<PlayerMovement> ().BigStepBackwardPlayer1 = false;
			PlayerMovementGO.GetComponent<PlayerMovement> ().EndStepBackwardPalyer1 = true;
			OtherPlayer.GetComponent<Animator> ().SetBool ("BlockUp", false);
			OtherPlayer.GetComponent<Animator> ().SetBool ("BlockDown", false);
		}
	}
	/// <summary>
	/// Resets the attack animation and makes the fighter ready again. If anything is queued, the
	/// head is dispatched through AttackListFunc; if not, the combo flag is cleared.
	/// </summary>
	public void CancleAttack(){
		PlayerAnim.SetInteger ("Attack", 0);
		AttackAgainBool = true;
		SuperPunchActivBool = false;
		// NextAttackBool tells the dodge methods on the opponent's side that a follow-up is
		// coming, even though the queue may empty during the dispatch.
		if (AttackList.Count > 0) {
			NextAttackBool = true;
			AttackListFunc ();
		} else {
			if (ComboActivBool) {
				ComboCounter -= 1;
				if (ComboCounter < 1) {
					ComboActivBool = false;
					ComboCounter = 0;
					ComboUsed -= 1;
					AddComboDamage = 1;
				}
			}
			ComboActivBool = false;
			NextAttackBool = false;
		}
		// Each call decrements ComboCounter at most once: on the empty-queue path the block above
		// has already cleared ComboActivBool. For example, Combo1 adds 3, so the third
		// CancleAttack ends the combo, lowers ComboUsed and restores AddComboDamage to 1.
		if (ComboActivBool) {
			ComboCounter -= 1;
			if (ComboCounter < 1) {
				ComboActivBool = false;
				ComboCounter = 0;
				ComboUsed -= 1;
				AddComboDamage = 1;
			}
		}
	}


	/// <summary>
	/// Clears all six direction flags and then sets at most one, so the next resolved hit plays
	/// exactly the chosen reaction.
	/// </summary>
	public void ResetPassivKO(int PassivReactionInt){
		BodyRightBool = false;
		FrontBool = false;
		UpBool = false;
		RightBool = false;
		LeftBool = false;
		BodyLeftBool = false;
		PassivFunction (PassivReactionInt);
	}
	/// <summary>
	/// Codes 1 to 6 map to the cases below. Any other value leaves every direction flag false.
	/// </summary>
	void PassivFunction(int ReactionInt){

		switch (ReactionInt) {
		//BodyRight
		case 1:
			BodyRightBool = true;
			break;
		//Front
		case 2:
			FrontBool = true;
			break;
			//Up
		case 3:
			UpBool = true;
			break;
			//Right
		case 4:
			RightBool = true;
			break;
			//Left
		case 5:
			LeftBool = true;
			break;
			//BodyLeft
		case 6:
			BodyLeftBool = true;
			break;
		}


	}

	/// <summary>
	/// Player one only, and only while the opponent is not dodging. It releases the opponent's
	/// lockout and asks the opponent's AI component to counter with 0.35.
	/// </summary>
	public void SendAttack(){
		if (Player1Bool && !OtherPlayer.GetComponent<InputScript> ().DodgeBool) {
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = false;
			OtherPlayer.GetComponent<AI> ().CounterAttack (0.35f);
		}
	}
	public AudioClip HeadPunch;
	/// <summary>
	/// Every sound method shares this object's single AudioSource, so starting one clip cuts off
	/// whatever was playing.
	/// </summary>
	public void PunchSound(){
		gameObject.GetComponent<AudioSource> ().clip = HeadPunch;
		gameObject.GetComponent<AudioSource> ().Play ();
	}

	public AudioClip BlockSound;
	public void BlockSoundFunc(){
		gameObject.GetComponent<AudioSource> ().clip = BlockSound;
		gameObject.GetComponent<AudioSource> ().Play ();
	}

	public AudioClip StartHardSound1;
	public void StartHardSoundFunc1(){
		gameObject.GetComponent<AudioSource> ().clip = StartHardSound1;
		gameObject.GetComponent<AudioSource> ().Play ();
	}

	public AudioClip StartHardSound2;
	public void StartHardSoundFunc2(){
		gameObject.GetComponent<AudioSource> ().clip = StartHardSound2;
		gameObject.GetComponent<AudioSource> ().Play ();
	}

	public AudioClip StartHardSound3;
	public void StartHardSoundFunc3(){
		gameObject.GetComponent<AudioSource> ().clip = StartHardSound3;
		gameObject.GetComponent<AudioSource> ().Play ();
	}

	public AudioClip HardPainSound1;
	public AudioClip HardPainSound2;
	int PainSoundCounter = 0;
	/// <summary>
	/// Alternates between the two pain clips: an even counter plays the first, an odd one the
	/// second.
	/// </summary>
	public void HardPunchSoundSoundFunc(){
		if (PainSoundCounter % 2 == 0) {
			gameObject.GetComponent<AudioSource> ().clip = HardPainSound1;
		} else {
			gameObject.GetComponent<AudioSource> ().clip = HardPainSound2;
		}
		gameObject.GetComponent<AudioSource> ().Play ();
		PainSoundCounter++;
	}

	//BlockUp
	public void BlockHeadFunc(){
		// Head and body guards are kept exclusive: raising one lowers the other, both in the
		// Animator and in the matching flag.
		PlayerAnim.SetBool ("BlockDown", false);
		BlockDownBool = false;
		PlayerAnim.SetBool("BlockUp", true);
		BlockUPBool = true;
	}
	//BlockDown
	public void BlockBodyFunc(){
		// Mirror of BlockHeadFunc for the body guard.
		PlayerAnim.SetBool ("BlockUp", false);
		BlockUPBool = false;
		PlayerAnim.SetBool("BlockDown",true);
		BlockDownBool = true;
	}
	/// <summary>
	/// Count of started combos that have not run out. Combo1 to Combo3 add one at their start, and
	/// CancleAttack removes one when ComboCounter drops below 1.
	/// </summary>
	public int ComboUsed = 0;
	public bool ComboActivBool = false;
	public bool NoPunchingBool;
	/// <summary>
	/// Dispatches the head of the queue to its attack method, then removes it. The dispatched
	/// method may itself append, for example when it is still locked, so removing afterwards can
	/// leave the same code at the tail. For the queue [1] with AttackAgainBool false, LeftJab
	/// appends 1 and the removal leaves [1].
	/// </summary>
	public void AttackListFunc (){
		
		if (AttackList.Count > 0) {
			// Codes missing from this switch only print a message, but they are still removed
			// below, so a bad code cannot block the queue.
			switch( AttackList[0]){
				//SuperUppercut
			case 32:
				SuperUppercut ();
				break;
				//SuperHaak
			case 31:
				SuperHook ();
				break;
				//SuperJab
			case 30:
				SuperJab ();
				break;
				//Combo6
			case 19:
				Combo6 ();
				break;
				//Combo5
			case 18:
				Combo5 ();
				break;
				//Combo4
			case 17:
				Combo4 ();
				break;
				//Combo3
			case 16:
				Combo3 ();
				break;
				//Combo2
			case 15:
				Combo2 ();
				break;
				//Combo1
			case 14:
				Combo1 ();
				break;
				//BigStepBC
			case 13:
				StartBigStepBackward ();
				break;
				//SuperUppercutBOdy
			case 12:
				RightUppercutBody ();
				break;
				//SuperHaakBOdy
			case 11:
				RightHookBody ();
				break;
				//SuperJAbBOdy
			case 10:
				RightJabBody ();
				break;
				//LeftUppercutBody
			case 9:
				LeftUppercutBody ();
				break;
				//LeftHaakBody
			case 8:
				LeftHookBody ();
				break;
				//LeftJabBody
			case 7:
				LeftJabBody ();
				break;
			case 6:
				RightUppercut ();
				break;
			case 5:
				RightHook ();
				break;
				//Right Jab
			case 4:
				RightJab ();
				break;
			case 3:
				LeftUppercut ();
				break;
			case 2:
				LeftHook ();
				break;
			case 1:
				LeftJab ();
				break;
			default :
				print("Incorrect RandomHit Int!");
				break;
			}

			// Recorded after dispatch, so it overrides the code the attack method set. For [14],
			// Combo1 sets 1 and queues 5 and 3, then this line stores 14 and leaves [5, 3].
			if (AttackList.Count > 0) {
				ReplayAttackNow = AttackList [0];
				AttackList.RemoveAt (0);
			}
		}
	}
	/// <summary>
	/// Charges the cost at AttacEnergykList index 0, whatever the attack. Nothing is charged while
	/// a combo is active.
	/// </summary>
	public void PunchEnergy (){
		if (!ComboActivBool) {
			if (AttacEnergykList.Count > 0) {
				gameObject.GetComponent<HealthScript> ().GetEnergy (-AttacEnergykList [0]);
			} else {
				Debug.LogError ("NO Energy Minus");
			}
		}
	}
	/// <summary>
	/// Keeps only the head of the queue: a count of 4 runs three removals of index 1. An empty or
	/// one-item queue is left unchanged.
	/// </summary>
	void ClearComboListNotTheFirst(){
		for (int i = AttackList.Count; i > 1 ; i--) {
			AttackList.RemoveAt (1);
		}
	}
	/// <summary>
	/// Needs at least 30 energy, the same threshold Update uses to enable the combo buttons. When
	/// the fighter is free it starts the combo, queuing a right hook and a left uppercut (codes 5
	/// and 3) as follow-ups. When it is busy or locked, code 14 is queued and one is added to
	/// ComboCounter.
	/// </summary>
	public void Combo1 (){
		if (!NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy >= 30)
		{
			
			// Three paths: free and ready starts now, free but mid-attack queues, and locked by
			// the opponent queues with CantAttackDelay set.
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					LeftHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
					Debug.Log ("COMBO 1");
					OtherPlayer.GetComponent<AI>().ComboDoneBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneTimer = 0;
					AddComboDamage = 2;
					ComboActivBool = true;
					PlayerAnim.SetBool ("ComboBool", true);
					PlayerAnim.SetInteger ("Attack", 41);
					// The follow-ups are appended behind anything already queued, and CancleAttack
					// plays them as each animation ends.
					AttackList.Add (5);
					AttackList.Add (3);
					// The combo doubles damage twice: once here and once through AddComboDamage in
					// Update. With base 10 and AddRageDamageValue 1, a clean front hit takes 40
					// life.
					SendDamage = AttackDamageList [0] * 2;
					ComboUsed += 1;
					BlockTimer = 0;
					MyResetBlock ();
					if (!AIBool) {
						BlockingCalc ();
					}
					ComboCounter += 3;
					BodyPunchBool = false;
					FrontBool = true;
					AttackAgainBool = false;
					StopAnimOnHit ();
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					// ResetInputScript runs last on the opponent. It empties the opponent's queue
					// and leaves its CantAttackBool false and AttackAgainBool true.
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
					ReplayAttackNow = 1;
					HideUIComboButton1 ();
				} else {
					// Busy path: the combo waits in the queue, but the opponent is reset now and
					// the button is hidden at once.
					Debug.Log ("COMBO 1 add2");
					ComboActivBool = true;
					AttackList.Add (14);
					ComboCounter += 1;
					HideUIComboButton1 ();
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
				}
			} else {
				Debug.Log ("COMBO 1 add2");
				ComboActivBool = true;
				AttackList.Add (14);
				CantAttackDelay = true;
				ComboCounter += 1;
				HideUIComboButton1 ();
				OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
				OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
				OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
			}
		}
	}
	/// <summary>
	/// Combo2 runs like Combo1 with the right hand and animation 42. It queues a left uppercut and
	/// a right hook (3, 5), doubles right-jab damage, and hides button 2. The queued path adds code
	/// 15 and, unlike Combo1, leaves ComboCounter unchanged.
	/// </summary>
	public void Combo2 (){
		if (!NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy >= 30)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					RightHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneTimer = 0;
					ComboActivBool = true;
					PlayerAnim.SetBool ("ComboBool", true);
					PlayerAnim.SetInteger ("Attack", 42);
					BlockTimer = 0;
					MyResetBlock ();
					AddComboDamage = 2;
					if (!AIBool) {
						BlockingCalc ();
					}
					BodyPunchBool = false;
					FrontBool = true;
					AttackAgainBool = false;
					StopAnimOnHit ();
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
					ReplayAttackNow = 4;
					AttackList.Add (3);
					AttackList.Add (5);
					// For example, AttackDamageList[3] = 12 gives SendDamage 24 before
					// AddComboDamage doubles it again.
					SendDamage = AttackDamageList [3] * 2;
					ComboCounter += 3;
					HideUIComboButton2 ();
				} else {
					Debug.Log ("COMBO 1 add2");
					ComboActivBool = true;
					AttackList.Add (15);
					HideUIComboButton2 ();
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
				}
			} else {
				Debug.Log ("COMBO 1 add2");
				ComboActivBool = true;
				AttackList.Add (15);
				CantAttackDelay = true;
				HideUIComboButton2 ();
				OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
				OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
				OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
			}
		}
	}
	/// <summary>
	/// A body combo. It resets only the body guard, rolls the opponent's body block and marks a
	/// left-body reaction. It then queues a right body hook and a right hook (11, 5) and doubles
	/// the left-uppercut-body damage at index 8.
	/// </summary>
	public void Combo3 (){
		if (!NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy >= 30)
		{

			if (!CantAttackBool) {
				if (AttackAgainBool) {
					LeftHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneTimer = 0;
					ComboActivBool = true;
					PlayerAnim.SetBool ("ComboBool", true);
					PlayerAnim.SetInteger ("Attack", 43);
					AddComboDamage = 2;
					MyResetBodyBlock ();
					if (!AIBool) {
						BlockingBodyCalc ();
					}
					StopAnimOnHit ();
					HeadPunchBool = false;
					BodyLeftBool = true;
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
					ReplayAttackNow = 9;
					AttackList.Add (11);
					AttackList.Add (5);
					SendDamage = AttackDamageList [8] * 2;
					ComboCounter += 3;
					HideUIComboButton3 ();
				} else {
					Debug.Log ("COMBO 1 add2");
					ComboActivBool = true;
					AttackList.Add (16);
					HideUIComboButton3 ();
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
				}
			} else {
				Debug.Log ("COMBO 1 add2");
				ComboActivBool = true;
				AttackList.Add (16);
				CantAttackDelay = true;
				HideUIComboButton3 ();
				OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
				OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
				OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
			}
		}
	}
	/// <summary>
	/// Combo4 reuses animation 5 and the undoubled right-hook damage at index 4. It queues a left
	/// hook and a right uppercut (2, 6), still rolls a body block, and hides button 2. It locks the
	/// opponent without ResetInputScript, so the opponent keeps its queue.
	/// </summary>
	public void Combo4 (){
		if (!NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy >= 30)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					RightHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneTimer = 0;
					ComboActivBool = true;
					PlayerAnim.SetBool ("ComboBool", true);
					PlayerAnim.SetInteger ("Attack", 5);
					AddComboDamage = 2;
					MyResetBlock ();
					if (!AIBool) {
						BlockingBodyCalc ();
					}
					StopAnimOnHit ();
					HeadPunchBool = false;
					BodyLeftBool = true;
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					ReplayAttackNow = 1;
					AttackList.Add (2);
					AttackList.Add (6);
					SendDamage = AttackDamageList [4];
					ComboCounter += 3;
					HideUIComboButton2 ();
				} else {
					Debug.Log ("COMBO 1 add2");
					ComboActivBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					// Queued path for code 17. It locks the opponent but, unlike the earlier
					// combos, hides no button.
					AttackList.Add (17);
				}
			} else {
				Debug.Log ("COMBO 1 add2");
				ComboActivBool = true;
				AttackList.Add (17);
				CantAttackDelay = true;
				OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
				OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			}
		}
	}
	/// <summary>
	/// Combo5 reuses animation 7 and the left-jab-body damage at index 6. It queues a right jab and
	/// a left body jab (4, 7). Its queued paths only append code 18 and touch neither the opponent
	/// nor the buttons.
	/// </summary>
	public void Combo5 (){
		if (!NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy >= 30)
		{

			if (!CantAttackBool) {
				if (AttackAgainBool) {
					LeftHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneTimer = 0;
					ComboActivBool = true;
					PlayerAnim.SetBool ("ComboBool", true);
					PlayerAnim.SetInteger ("Attack", 7);
					AddComboDamage = 2;
					MyResetBlock ();
					if (!AIBool) {
						BlockingBodyCalc ();
					}
					StopAnimOnHit ();
					HeadPunchBool = false;
					BodyLeftBool = true;
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					ReplayAttackNow = 1;
					AttackList.Add (4);
					AttackList.Add (7);
					ComboCounter += 3;
					SendDamage = AttackDamageList [6];
					HideUIComboButton2 ();
				} else {
					Debug.Log ("COMBO 1 add2");
					ComboActivBool = true;
					AttackList.Add (18);
				}
			} else {
				Debug.Log ("COMBO 1 add2");
				ComboActivBool = true;
				AttackList.Add (18);
				CantAttackDelay = true;
			}
		}
	}
	/// <summary>
	/// Combo6 reuses animation 12 and the damage at index 11. It queues a left hook and a right
	/// body jab (2, 10), adds 5 to ComboCounter rather than 3, and hides button 3.
	/// </summary>
	public void Combo6 (){
		if (!NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy >= 30)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					RightHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneBool = true;
					OtherPlayer.GetComponent<AI>().ComboDoneTimer = 0;
					ComboActivBool = true;
					PlayerAnim.SetBool ("ComboBool", true);
					PlayerAnim.SetInteger ("Attack", 12);
					AddComboDamage = 2;
					MyResetBlock ();
					if (!AIBool) {
						BlockingBodyCalc ();
					}
					StopAnimOnHit ();
					HeadPunchBool = false;
					BodyLeftBool = true;
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					ReplayAttackNow = 1;
					AttackList.Add (2);
					AttackList.Add (10);
					ComboCounter += 5;
					SendDamage = AttackDamageList [11];
					HideUIComboButton3 ();
				} else {
					Debug.Log ("COMBO 1 add2");
					ComboActivBool = true;
					AttackList.Add (19);
				}
			} else {
				Debug.Log ("COMBO 1 add2");
				ComboActivBool = true;
				AttackList.Add (19);
				CantAttackDelay = true;
			}
		}
	}
	//HeadPunch
	public void HeadPunchFunc(int LeftHandInt){
		// Arms the hand that lands the punch: 1 selects the left collider and any other value the
		// right. It also marks this fighter as attacker in PlayerMovement. Setting HeadPunchBool
		// is what lets Update resolve a head hit or head block.
		BodyPunchBool = false;
		HeadPunchBool = true;
		if (LeftHandInt == 1) {
			LeftHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
		}
		if (LeftHandInt != 1) {
			RightHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
		}
		if (Player1Bool) {
			PlayerMovementGO.GetComponent<PlayerMovement> ().Player1AttackerBool = true;
		}
		if (!Player1Bool) {
			PlayerMovementGO.GetComponent<PlayerMovement> ().Player2AttackerBool = true;
		}
	}
	//BodyPunch
	public void BodyPunchFunc(int LeftHandInt){
		// Body version of HeadPunchFunc. BodyPunchBool together with BodyBool triggers Update's
		// body hit or body block branch.
		HeadPunchBool = false;
		BodyPunchBool = true;
		if (LeftHandInt == 1) {
			LeftHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
		}
		if (LeftHandInt != 1) {
			RightHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
		}
		if (Player1Bool) {
			PlayerMovementGO.GetComponent<PlayerMovement> ().Player1AttackerBool = true;
		}
		if (!Player1Bool) {
			PlayerMovementGO.GetComponent<PlayerMovement> ().Player2AttackerBool = true;
		}
	}
		//Super Attack
	public void SuperJab(){
		// Super punches skip the energy check that the combos and normal punches use. Once the
		// ready path is taken, the bar button is consumed, the opponent is reset, and the next
		// head hit starts the opponent's KO bar.
		if (!NoPunchingBool && gameObject.GetComponent<InputScript>().enabled)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					LeftHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
					MyResetBlock ();
					// Both block chances are halved for this one roll and then doubled back, so 40
					// becomes 20 for the roll and is 40 again afterwards.
					EnemyBlockChanceBody = EnemyBlockChanceBody/2;
					EnemyBlockChance = EnemyBlockChance/2;
					if (!AIBool) {
						BlockingCalc ();
					}
					EnemyBlockChanceBody = EnemyBlockChanceBody*2;
					EnemyBlockChance = EnemyBlockChance*2;
					BodyPunchBool = false;
					FrontBool = true;
					AttackAgainBool = false;
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 30);
					PlayerAnim.SetBool ("ComboBool", false);
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
					ReplayAttackNow = 30;
					if (Player1Bool) {
						OtherPlayer.GetComponent<AI> ().ComboDoneBool = true;
						OtherPlayer.GetComponent<AI> ().ComboDoneTimer = 1;
					}
					HideUISuperButton1 ();
					// Damage is six times the right-jab value, so 12 gives 72. Both KO-bar
					// branches assign the same value. When PracticeBool is set, SendDamage keeps
					// whatever the previous attack left.
					if (!OtherPlayer.GetComponent<HealthScript>().PracticeBool) {
						if (!OtherPlayer.GetComponent<HealthScript> ().KOBarAll.activeSelf) {
							SendDamage = AttackDamageList [3] * 6;
						} else {
							SendDamage = AttackDamageList [3] * 6;
						}
					}
					// Read in Update: the next head hit plays a hard pain sound and can start the
					// KO bar, and a hit or block resets the opponent's layer 1 weight to 0.8.
					SuperPunchActivBool = true;
					OtherPlayer.GetComponent<Animator> ().SetLayerWeight (1, 1f);
					StartHardSoundFunc1 ();
				} else {
					// Busy path: code 30 goes to the back of the queue, and the button is hidden
					// now even though the punch runs later.
					AttackList.Add (30);
					HideUISuperButton1 ();
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
				}
			} else {
				AttackList.Add (30);
				CantAttackDelay = true;
				HideUISuperButton1 ();
				OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
				OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
				OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
			}
		}
	}
	/// <summary>
	/// Set by the three super punches and cleared by CancleAttack or by Update once the punch lands
	/// or is blocked.
	/// </summary>
	public bool SuperPunchActivBool = false;
	/// <summary>
	/// Same flow as SuperJab, with animation 31, a right-side reaction flag, six times the
	/// right-hook damage at index 4, and the second hard start sound. The practice check here reads
	/// this fighter's own HealthScript.
	/// </summary>
	public void SuperHook(){
		if (!NoPunchingBool && gameObject.GetComponent<InputScript>().enabled)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					LeftHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
					MyResetBlock ();
					EnemyBlockChanceBody = EnemyBlockChanceBody/2;
					EnemyBlockChance = EnemyBlockChance/2;
					if (!AIBool) {
						BlockingCalc ();
					}
					EnemyBlockChanceBody = EnemyBlockChanceBody*2;
					EnemyBlockChance = EnemyBlockChance*2;
					BodyPunchBool = false;
					RightBool = true;
					AttackAgainBool = false;
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 31);
					PlayerAnim.SetBool ("ComboBool", false);
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
					ReplayAttackNow = 31;
					if (Player1Bool) {
						OtherPlayer.GetComponent<AI> ().ComboDoneBool = true;
						OtherPlayer.GetComponent<AI> ().ComboDoneTimer = 1;
					}
					HideUISuperButton2 ();
					if (!GetComponent<HealthScript>().PracticeBool) {
						if (!OtherPlayer.GetComponent<HealthScript> ().KOBarAll.activeSelf) {
							SendDamage = AttackDamageList [4] * 6;
						} else {
							SendDamage = AttackDamageList [4] * 6;
						}
					}
					StartHardSoundFunc2 ();
					SuperPunchActivBool = true;
					OtherPlayer.GetComponent<Animator> ().SetLayerWeight (1, 1f);
				} else {
					AttackList.Add (31);
					HideUISuperButton2 ();
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
				}
			} else {
				AttackList.Add (31);
				CantAttackDelay = true;
				HideUISuperButton2 ();
				OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
				OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
				OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
			}
		}
	}
	/// <summary>
	/// Same flow as SuperHook, with animation 32, an upward reaction flag and six times the
	/// right-uppercut damage at index 5.
	/// </summary>
	public void SuperUppercut(){
		if (!NoPunchingBool && gameObject.GetComponent<InputScript>().enabled)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					LeftHandCollider.GetComponent<HitDetector> ().HitOnBool = true;
					MyResetBlock ();
					EnemyBlockChanceBody = EnemyBlockChanceBody/2;
					EnemyBlockChance = EnemyBlockChance/2;
					if (!AIBool) {
						BlockingCalc ();
					}
					EnemyBlockChanceBody = EnemyBlockChanceBody*2;
					EnemyBlockChance = EnemyBlockChance*2;
					BodyPunchBool = false;
					UpBool = true;
					AttackAgainBool = false;
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 32);
					PlayerAnim.SetBool ("ComboBool", false);
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
					ReplayAttackNow = 32;
					if (Player1Bool) {
						OtherPlayer.GetComponent<AI> ().ComboDoneBool = true;
						OtherPlayer.GetComponent<AI> ().ComboDoneTimer = 1;
					}
					HideUISuperButton3 ();
					if (!GetComponent<HealthScript>().PracticeBool) {
						if (!OtherPlayer.GetComponent<HealthScript> ().KOBarAll.activeSelf) {
							SendDamage = AttackDamageList [5] * 6 ;
						} else {
							SendDamage = AttackDamageList [5] * 6;
						}
					}
					StartHardSoundFunc3 ();
					SuperPunchActivBool = true;
					OtherPlayer.GetComponent<Animator> ().SetLayerWeight (1, 1f);
				} else {
					AttackList.Add (32);
					HideUISuperButton3 ();
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
				}
			} else {
				AttackList.Add (32);
				CantAttackDelay = true;
				HideUISuperButton3 ();
				OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
				OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
				OtherPlayer.GetComponent<InputScript> ().ResetInputScript ();
			}
		}
	}
	/// <summary>
	/// Code 1. A normal punch needs layer 1 in "New State" and more than 20 energy. When free and
	/// ready it resets this fighter's guards, rolls the opponent's head block, starts the animation
	/// and locks the opponent. Otherwise the code is queued.
	/// </summary>
	public void LeftJab(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript> ().enabled && gameObject.GetComponent<HealthScript> ().energy > 20)
		{
			// Entering the queue path requires a lowered body guard, so pressing this punch while
			// blocking low only queues it.
			if (!CantAttackBool && !GetComponent<Animator> ().GetBool ("BlockDown") && !GetComponent<Animator> ().GetBool ("BlockDown")) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingCalc ();
					AttackAgainBool = false;
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 1);
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					// Normal punch damage is the entry one below the attack code, multiplied by
					// the jab perk value that Awake reads.
					SendDamage = AttackDamageList [0] * ADDJabPerkDamage;
				} else {
					// The queue is capped: the AI holds at most 2 entries and player one at most
					// 3, so a third press for the AI with [4, 5] queued is dropped.
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (1);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (1);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (1);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (1);
					}
				}
			}
		}
	}
	/// <summary>
	/// Counter variants skip NoPunchingBool, the lockout and the queue. They start the punch
	/// immediately when the animation layer and energy allow, and send the base damage without a
	/// perk multiplier.
	/// </summary>
	public void LeftJabCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript> ().enabled && !GetComponent<Animator> ().GetBool ("BlockDown") && !GetComponent<Animator> ().GetBool ("BlockDown") && gameObject.GetComponent<HealthScript> ().energy > 20)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			BlockingCalc ();
			AttackAgainBool = false;
			StopAnimOnHit ();
			PlayerAnim.SetInteger ("Attack", 1);
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [0];
		}
	}
	/// <summary>
	/// Code 2, damage index 1 with the hook perk multiplier. Same gates and queue caps as LeftJab.
	/// </summary>
	public void LeftHook(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 2);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					// Using the hook perk value here means a stored HookPerk of 2 doubles this
					// punch.
					SendDamage = AttackDamageList [1] * ADDHookPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (2);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (2);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (2);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (2);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate left hook with base damage. It bypasses the lockout and the queue like the other
	/// counter methods.
	/// </summary>
	public void LeftHookCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			BlockingCalc ();
			StopAnimOnHit ();
			PlayerAnim.SetInteger ("Attack", 2);
			AttackAgainBool = false;
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [1];
		}
	}
	/// <summary>
	/// Code 3, damage index 2 with the uppercut perk multiplier. Same pattern as LeftHook.
	/// </summary>
	public void LeftUppercut(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20) 
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 3);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					SendDamage = AttackDamageList [2] * ADDUppercutPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (3);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (3);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (3);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (3);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate left uppercut with base damage at index 2.
	/// </summary>
	public void LeftUppercutCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			BlockingCalc ();
			StopAnimOnHit ();
			PlayerAnim.SetInteger ("Attack", 3);
			AttackAgainBool = false;
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [2];
		}
	}
	/// <summary>
	/// Code 4, damage index 3 with the jab perk multiplier. Combo2 and SuperJab also read index 3.
	/// </summary>
	public void RightJab(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 4);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					SendDamage = AttackDamageList [3] * ADDJabPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (4);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (4);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (4);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (4);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate right jab with base damage. It runs StopAnimOnHit before the block roll, the
	/// reverse of most other counters.
	/// </summary>
	public void RightJabCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			StopAnimOnHit ();
			BlockingCalc ();
			PlayerAnim.SetInteger ("Attack", 4);
			AttackAgainBool = false;
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [3];
		}
	}
	/// <summary>
	/// Code 5, damage index 4 with the hook perk multiplier, the value SuperHook and Combo4 also
	/// build on.
	/// </summary>
	public void RightHook(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 5);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					SendDamage = AttackDamageList [4] * ADDHookPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (5);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (5);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (5);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (5);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate right hook. It rolls the body block rather than the head block, and leaves
	/// AttackAgainBool as it is.
	/// </summary>
	public void RightHookCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			BlockingBodyCalc ();
			StopAnimOnHit ();
			PlayerAnim.SetInteger ("Attack", 5);
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [4];
		}
	}
	/// <summary>
	/// Code 6, damage index 5 with the uppercut perk multiplier. The opponent's guard is rolled
	/// with BlockingBodyCalc.
	/// </summary>
	public void RightUppercut(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingBodyCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 6);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					SendDamage = AttackDamageList [5] * ADDUppercutPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (6);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (6);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (6);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (6);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate right uppercut. It resets only the head guard before rolling the body block.
	/// </summary>
	public void RightUppercutCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			MyResetBlock ();
			BlockingBodyCalc ();
			StopAnimOnHit ();
			PlayerAnim.SetInteger ("Attack", 6);
			AttackAgainBool = false;
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [5];
		}
	}
	/// <summary>
	/// Code 7, the first of the body punches (7 to 12). These roll the body guard through
	/// BlockingBodyCalc.
	/// </summary>
	public void LeftJabBody(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					// The AI clears its own queue before a ready body jab, unless a super code is
					// queued or a combo is active.
					if (!Player1Bool) {
						ClearList ();
					}
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingBodyCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 7);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					SendDamage = AttackDamageList [6] * ADDJabPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (7);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (7);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (7);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (7);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate left body jab with base damage at index 6.
	/// </summary>
	public void LeftJabBodyCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			BlockingBodyCalc ();
			StopAnimOnHit ();
			PlayerAnim.SetInteger ("Attack", 7);
			AttackAgainBool = false;
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [6];
		}
	}
	/// <summary>
	/// Code 8, damage index 7 with the hook perk multiplier.
	/// </summary>
	public void LeftHookBody(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingBodyCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 8);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					SendDamage = AttackDamageList [7] * ADDHookPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (8);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (8);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (8);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (8);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate left body hook with base damage at index 7.
	/// </summary>
	public void LeftHookBodyCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			BlockingBodyCalc ();
			StopAnimOnHit ();
			PlayerAnim.SetInteger ("Attack", 8);
			AttackAgainBool = false;
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [7];
		}
	}

	/// <summary>
	/// Code 9, damage index 8 with the uppercut perk multiplier, the value Combo3 doubles.
	/// </summary>
	public void LeftUppercutBody(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingBodyCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 9);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					SendDamage = AttackDamageList [8] * ADDUppercutPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (9);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (9);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (9);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (9);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate left body uppercut with base damage at index 8.
	/// </summary>
	public void LeftUppercutBodyCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			BlockingBodyCalc ();
			StopAnimOnHit ();
			PlayerAnim.SetInteger ("Attack", 9);
			AttackAgainBool = false;
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [8];
		}
	}
	/// <summary>
	/// Code 10, damage index 9 with the jab perk multiplier.
	/// </summary>
	public void RightJabBody(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingBodyCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 10);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					SendDamage = AttackDamageList [9] * ADDJabPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (10);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (10);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (10);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (10);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate right body jab with base damage at index 9.
	/// </summary>
	public void RightJabBodyCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			StopAnimOnHit ();
			BlockingBodyCalc ();
			PlayerAnim.SetInteger ("Attack", 10);
			AttackAgainBool = false;
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [9];
		}
	}
	/// <summary>
	/// Code 11, damage index 10 with the hook perk multiplier.
	/// </summary>
	public void RightHookBody(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingBodyCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 11);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					SendDamage = AttackDamageList [10] * ADDHookPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (11);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (11);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (11);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (11);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate right body hook with base damage at index 10.
	/// </summary>
	public void RightHookBodyCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			BlockingBodyCalc ();
			StopAnimOnHit ();
			PlayerAnim.SetInteger ("Attack", 11);
			AttackAgainBool = false;
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [10];
		}
	}
	/// <summary>
	/// Code 12, damage index 11 with the uppercut perk multiplier, the value Combo6 reuses
	/// undoubled.
	/// </summary>
	public void RightUppercutBody(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && !NoPunchingBool && gameObject.GetComponent<InputScript>().enabled && gameObject.GetComponent<HealthScript>().energy > 20)
		{
			if (!CantAttackBool) {
				if (AttackAgainBool) {
					MyResetBodyBlock ();
					MyResetBlock ();
					BlockingBodyCalc ();
					StopAnimOnHit ();
					PlayerAnim.SetInteger ("Attack", 12);
					AttackAgainBool = false;
					OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
					OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
					SendDamage = AttackDamageList [11] * ADDUppercutPerkDamage;
				} else {
					if (!Player1Bool) {
						if (AttackList.Count < 2) {
							AttackList.Add (12);
						}
					}
					if (Player1Bool) {
						if (AttackList.Count < 3) {
							AttackList.Add (12);
						}
					}
				}
			}else {
				if (!Player1Bool) {
					if (AttackList.Count < 2) {
						AttackList.Add (12);
					}
				}
				if (Player1Bool) {
					if (AttackList.Count < 3) {
						AttackList.Add (12);
					}
				}
			}
		}
	}
	/// <summary>
	/// Immediate right body uppercut. Unlike the other counters it has no energy requirement.
	/// </summary>
	public void RightUppercutBodyCounter(){
		if (PlayerAnim.GetCurrentAnimatorStateInfo (1).IsName ("New State") && gameObject.GetComponent<InputScript>().enabled)
		{
			MyResetBodyBlock ();
			MyResetBlock ();
			BlockingBodyCalc ();
			StopAnimOnHit ();
			PlayerAnim.SetInteger ("Attack", 12);
			AttackAgainBool = false;
			OtherPlayer.GetComponent<InputScript> ().CantAttackBool = true;
			OtherPlayer.GetComponent<InputScript> ().CantAttackTimer = 0;
			SendDamage = AttackDamageList [11];
		}
	}

	int SuperPunchCounterListInt = 0;
	/// <summary>
	/// Resets the input state only when no super code (30 to 32) is queued and no combo is active,
	/// so those survive. The counter is set back to zero afterwards, so it holds nothing between
	/// calls.
	/// </summary>
	public void ClearList (){
		for (int i = 0; i < AttackList.Count; i ++) {
				if (AttackList [i] == 30 || AttackList [i] == 31 || AttackList [i] == 32) {
					SuperPunchCounterListInt++;
				}
			}
		if (SuperPunchCounterListInt == 0 && !ComboActivBool) {
			ResetInputScript ();
		}
		SuperPunchCounterListInt = 0;
	}
	bool AttackListClearBool;
	float AttackListClearTimer = 0;
	int EnergyCount = 0;
	/// <summary>
	/// Decides whether the opponent raises a head guard against the attack just started. Nothing
	/// happens when the opponent is in its no-block window. Otherwise a roll from 0 to 100 is
	/// compared with EnemyBlockChance.
	/// </summary>
	public void BlockingCalc () {
		if (!OtherPlayer.GetComponent<InputScript> ().NoBlockBool) {
			// Random.Range over 0 to 10000 divided by 100 gives a float percentage between 0 and
			// 100.
			float BlockRan = Random.Range (0.0f, 10000.0f);
			BlockRan = BlockRan / 100;
			// Below StartLife / 3.33 (life under 30.03 when StartLife is 100), the body chance is
			// halved for the duration of the call. With a body chance of 60 and life 25, it is 30
			// during the roll and 60 again at the end.
			if (OtherPlayer.GetComponent<HealthScript> ().life < OtherPlayer.GetComponent<HealthScript> ().StartLife / 3.33f) {
				EnemyBlockChanceBody = EnemyBlockChanceBody / 2f;
			}
			// A failed roll lowers both of the opponent's guards and closes this fighter's own
			// no-block window.
			if (EnemyBlockChance >= BlockRan) {
				LegBlockBool = true;
				ActivateBlock ();
			} else {
				resetBlock();
				resetBlockBody();
				LegBlockBool = false;
				NoBlockBool = false;
				BlockTimer = 0;
			}
			// Life has not changed since the first check, so this doubling exactly undoes the
			// halving above.
			if (OtherPlayer.GetComponent<HealthScript> ().life < OtherPlayer.GetComponent<HealthScript> ().StartLife / 3.33f) {
				EnemyBlockChanceBody = EnemyBlockChanceBody * 2f;
			}
		}
	}

	//BlockUp
	void resetBlock(){

		// Lowers the opponent's head guard in its Animator and in its BlockUPBool, which Update
		// reads to choose between a head block and a head hit.
		OtherPlayer.GetComponent<Animator> ().SetBool ("BlockUp", false);
		OtherPlayer.GetComponent<InputScript> ().BlockUPBool = false;
		LegBlockBool = false;
	}
	/// <summary>
	/// Raises the opponent's head guard and lowers its body guard, so only one guard shows.
	/// </summary>
	void ActivateBlock(){
		OtherPlayer.GetComponent<Animator> ().SetBool ("BlockDown", false);
		OtherPlayer.GetComponent<Animator> ().SetBool ("BlockUp", true);
		OtherPlayer.GetComponent<InputScript> ().BlockUPBool = true;
	}
	/// <summary>
	/// Lowers this fighter's own head guard before it attacks and restarts the shared BlockTimer.
	/// </summary>
	void MyResetBlock(){
		GetComponent<Animator> ().SetBool ("BlockUp", false);
		BlockUPBool = false;
		BlockTimer = 0;
	}

	/// <summary>
	/// Body-guard counterpart of MyResetBlock.
	/// </summary>
	void MyResetBodyBlock(){
		GetComponent<Animator> ().SetBool ("BlockDown", false);
		BlockDownBool = false;
		BlockTimer = 0;
	}
	/// <summary>
	/// 100 wins every roll in BlockingCalc and BlockingBodyCalc, since rolls never exceed 100.
	/// </summary>
	public void AutoBlockingON(){
		EnemyBlockChance = 100;
		EnemyBlockChanceBody = 100;
	}
	public void AutoBlockingOff(){
		EnemyBlockChance = 0;
		EnemyBlockChanceBody = 0;
	}
	/// <summary>
	/// Slider values from 0 to 1 map to percentages, so 0.25 becomes 25.
	/// </summary>
	public void BlockChanceBodySlider(float chance){
		EnemyBlockChanceBody = chance*100;
	}
	public void BlockChanceHeadSlider (float chance){
		EnemyBlockChance = chance*100;
	}

	/// <summary>
	/// Body-guard version of BlockingCalc. The same life threshold halves EnemyBlockChanceBody, and
	/// here that halved value is the one compared with the roll.
	/// </summary>
	public void BlockingBodyCalc () {
		if (!OtherPlayer.GetComponent<InputScript> ().NoBlockBool) {
			float BlockRan = Random.Range (0.0f, 10000.0f);
			BlockRan = BlockRan / 100;
			if (OtherPlayer.GetComponent<HealthScript> ().life < OtherPlayer.GetComponent<HealthScript> ().StartLife / 3.33f) {
				EnemyBlockChanceBody = EnemyBlockChanceBody / 2f;
			}
			if (EnemyBlockChanceBody >= BlockRan) {
				ActivateBlockBody ();
			} else {
				resetBlock ();
				resetBlockBody();
			}
			if (OtherPlayer.GetComponent<HealthScript> ().life < OtherPlayer.GetComponent<HealthScript> ().StartLife / 3.33f) {
				EnemyBlockChanceBody = EnemyBlockChanceBody * 2f;
			}
		}
	}
	/// <summary>
	/// Lowers the opponent's body guard and its BlockDownBool, which Update reads to choose between
	/// a body block and a body hit.
	/// </summary>
	void resetBlockBody(){

		OtherPlayer.GetComponent<Animator> ().SetBool ("BlockDown", false);
		OtherPlayer.GetComponent<InputScript> ().BlockDownBool = false;
		LowLegKickBlock = false;
	}
	/// <summary>
	/// Raises the opponent's body guard.
	/// </summary>
	void ActivateBlockBody(){
		OtherPlayer.GetComponent<Animator> ().SetBool ("BlockDown", true);
		OtherPlayer.GetComponent<Animator> ().SetBool ("BlockDown", true);
		OtherPlayer.GetComponent<InputScript> ().BlockDownBool = true;
		LowLegKickBlock = true;
	}

	/// <summary>
	/// Called at the end of every Update. BlockHeadBool and BlockBodyBool are set on the attacker
	/// when its punch is blocked, while resetBlock and ActivateBlock act on OtherPlayer. This timer
	/// therefore decides how long the opponent keeps its guard.
	/// </summary>
	void BlockFunc (){

		// Once a guard is dropped, NoBlockBool keeps it down for 0.5 s. During that time
		// BlockingCalc and BlockingBodyCalc on the opponent's side skip their roll.
		if (NoBlockBool) {
			BlockTimer = BlockTimer+Time.deltaTime;

			if (BlockTimer > 0.5f) {
				NoBlockBool = false;
				BlockTimer =0;
			}
		}

		//AI Code
		if (!Player1Bool) {
			//Blockbody
			if (BlockBodyBool ) {
				// The AI drops the opponent's guard unconditionally after 2.25 s of holding it.
				BlockTimer = BlockTimer+Time.deltaTime;
				if (BlockTimer > 2.25f) {
					BlockTimer = 0;
					float MyRan = Random.Range (100.0f, 10000.0f);
					MyRan = MyRan / 100;
					resetBlockBody ();
					Debug.Log("Reset BodyBlock");
					NoBlockBool = true;
					BlockBodyBool = false;
				}
			}
			//Blockhead
			if (BlockHeadBool ) {
				BlockTimer = BlockTimer+Time.deltaTime;

				if (BlockTimer > 2.25f) {
					BlockTimer = 0;
					float MyRan = Random.Range (100.0f, 10000.0f);
					MyRan = MyRan / 100;
					resetBlock ();
					NoBlockBool = true;
					Debug.Log("Reset Head Block");
					BlockHeadBool = false;
				}
			}
		}
		//PlayerPunch
			if (Player1Bool) {
				//Blockbody
				if (BlockBodyBool) {
					BlockTimer = BlockTimer+Time.deltaTime;
					// Player one re-rolls each second: a roll between 1 and 100 at or below
					// BlockOffChance drops the guard, and any other roll raises the head guard
					// again.
					if (BlockTimer > 1f) {//loadtimer
						BlockTimer = 0;
						float MyRan = Random.Range (100.0f, 10000.0f);
						MyRan = MyRan / 100;
						// BlockOffChance 25 succeeds on about 24% of checks, because the roll
						// starts at 1.
						if (MyRan <= BlockOffChance) { //Loadchance
							resetBlockBody ();
							Debug.Log("Reset BodyBlock");
							NoBlockBool = true;
							BlockBodyBool = false;
						} else {
							ActivateBlock();
						}
					}
				}
				//Blockhead
				if (BlockHeadBool) {
					BlockTimer = BlockTimer+Time.deltaTime;
					if (BlockTimer > 1f) {//loadtimer

						BlockTimer = 0;
						float MyRan = Random.Range (100.0f, 10000.0f);
						MyRan = MyRan / 100;
						if (MyRan <= BlockOffChance) {//loadchance
							resetBlock ();
							NoBlockBool = true;
							Debug.Log("Reset Head Block");
							BlockHeadBool = false;
						}else {
							ActivateBlock();
						}
					}
				}

			}
	}
	//Punchesoff
	public void ResetInputScript(){
		// Returns the fighter to a clean ready state. It clears the queue, the hit and punch
		// flags, the hit streak and the lockout, and sets AttackAgainBool so the next press starts
		// immediately.
		AttackList.Clear ();
		HeadPunchBool = false;
		BodyPunchBool = false;
		BodyBool = false;
		HeadBool = false;
		HitStrike = 0;
		HitStrikeTimer = 0;
		CantAttackBool = false;
		CantAttackDelay = false;
		CantAttackTimer = 0;
		AttackAgainBool = true;
	}
	public float CantAttackTimer2;
	/// <summary>
	/// Per frame: it enforces energy limits, updates player one's combo buttons, releases the
	/// lockout, resolves at most one of each block and hit branch, pushes the fighters apart after
	/// a streak, restores a recorded turn, and finally ticks BlockFunc.
	/// </summary>
	void Update ()
    {
		// Below 15 energy the whole queue is dropped, so no queued attack survives exhaustion.
		if (gameObject.GetComponent<HealthScript> ().energy < 15) {
			AttackList.Clear ();
		}
		if (Player1Bool) {

			// Only the Button component and the tint follow the 30-energy threshold. Whether a
			// button is visible stays with ComboBarFunc and the HideUIComboButton methods.
			if (gameObject.GetComponent<HealthScript> ().energy >= 30f) {
				ComboBtn1.GetComponent<Image> ().color = Color.white;
				ComboBtn2.GetComponent<Image> ().color = Color.white;
				ComboBtn3.GetComponent<Image> ().color = Color.white;
				ComboBtn1.GetComponent<Button> ().enabled = true;
				ComboBtn2.GetComponent<Button> ().enabled = true;
				ComboBtn3.GetComponent<Button> ().enabled = true;
			} else {
				ComboBtn1.GetComponent<Image> ().color = Color.gray;
				ComboBtn2.GetComponent<Image> ().color = Color.gray;
				ComboBtn3.GetComponent<Image> ().color = Color.gray;
				ComboBtn1.GetComponent<Button> ().enabled = false;
				ComboBtn2.GetComponent<Button> ().enabled = false;
				ComboBtn3.GetComponent<Button> ().enabled = false;
			}
		}
		// The lockout lasts 0.5 s for player one and 0.75 s otherwise, and each release dispatches
		// one queued attack.
		if (CantAttackBool) {
			CantAttackTimer = CantAttackTimer+Time.deltaTime;
			if (Player1Bool) {
				if (CantAttackTimer > 0.5f) {
					CantAttackBool = false;
					CantAttackTimer = 0;
					AttackListFunc ();
				}
			} else {
				if (CantAttackTimer > 0.75f) {
					CantAttackBool = false;
					CantAttackTimer = 0;
					AttackListFunc ();
				}
			}
		}

		// List.Remove(3) removes the first entry equal to 3 (a left uppercut), not the entry at
		// index 3. It runs every frame while the AI's queue is over 2.
		if (!Player1Bool && AttackList.Count > 2) {
			AttackList.Remove (3);
		}
		//Animation Clear BreakIdle
		if (PlayerAnim.GetCurrentAnimatorStateInfo (3).IsName ("None")) {
			PlayerAnim.SetBool ("Break", false);
		}

		// When layer 3 idles in "NoAttack", the fighter becomes ready again if nothing is queued
		// and the Attack parameter is 0, and both attacker flags are cleared.
		if (PlayerAnim.GetCurrentAnimatorStateInfo( 3).IsName("NoAttack")){
			if (AttackList.Count == 0 && PlayerAnim.GetInteger("Attack") == 0) {
				AttackAgainBool = true;
			}
			NextAttackBool = false;
			if (Player1Bool){
				PlayerMovementGO.GetComponent<PlayerMovement> ().Player1AttackerBool = false;
			}
			if (!Player1Bool){
				PlayerMovementGO.GetComponent<PlayerMovement> ().Player2AttackerBool = false;
			}


		}

		// The timer is not reset by each hit, so HitStrike counts within fixed 5 second windows.
		// Four hits or blocks inside one window move player one forward, or the other fighter
		// backward, and restart the window.
		HitStrikeTimer = HitStrikeTimer + Time.deltaTime;
		if( HitStrikeTimer > 5) {
			HitStrike = 0;
			HitStrikeTimer = 0;
		}else if( HitStrike >= 4){

			if (Player1Bool) {
				PlayerMovementGO.GetComponent<PlayerMovement> ().MovementTimer = 0;
				PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
				PlayerMovementGO.GetComponent<PlayerMovement> ().PlayerForward ();
			} else {
				PlayerMovementGO.GetComponent<PlayerMovement> ().MovementTimer = 0;
				PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
				PlayerMovementGO.GetComponent<PlayerMovement> ().PlayerBackward ();
			}
			HitStrikeTimer = 0;
			HitStrike = 0;
		}

		// After StopAnimOnHit, once timer passes 1.25 s, the recorded turn or movement is
		// re-applied and RecordTurnInt is cleared. Later passes then do nothing until a new turn
		// is recorded.
		if (StartRotationBool) {
			timer = timer + Time.deltaTime;
			if (timer > 1.25f) {
				if (RecordTurnInt == 1) {
					PlayerMovementGO.GetComponent<PlayerMovement> ().TurnAroundLeft = true;
				}
				if (RecordTurnInt == 2) {
					PlayerMovementGO.GetComponent<PlayerMovement> ().TurnAroundRight = true;
				}
				if (RecordTurnInt == 3) {
					PlayerMovementGO.GetComponent<PlayerMovement> ().Player1MovementBool = true;
				}
				if (RecordTurnInt == 4) {
					PlayerMovementGO.GetComponent<PlayerMovement> ().Player2MovementBool = true;
				}
				RecordTurnInt = 0;
				timer = 0;
			}
		}

		//BODYBlock
		if (OtherPlayer.GetComponent<InputScript> ().BlockDownBool && BodyBool && BodyPunchBool) {
			// A blocked body punch takes SendDamage × (0.5 − DefenseF / 250) × AddRageDamageValue
			// × AddComboDamage, but only while the opponent has more life than that. With
			// SendDamage 10, DefenseF 25 and both multipliers at 1, it costs 4 life, and DefenseF
			// 125 reduces it to 0.
			if (OtherPlayer.GetComponent<HealthScript> ().life > SendDamage * (0.5f - DefenseF / 250f) * AddRageDamageValue * AddComboDamage) {
				OtherPlayer.GetComponent<HealthScript> ().GetLife (-SendDamage * (0.5f - DefenseF / 250f) * AddRageDamageValue * AddComboDamage, 5);
			}
			HitStrike += 1;
			TotalBlocks += 1;
			if (Player1Bool) {
				MainCameraGO.GetComponent<CameraScript> ().Player1Bool = true;
			}else {
				MainCameraGO.GetComponent<CameraScript> ().Player1Bool = false;
			}
			// Being blocked costs the attacker 5 energy.
			gameObject.GetComponent<HealthScript> ().GetEnergy (-5.0f);
			if (!ComboActivBool) {
				MainCameraGO.GetComponent<CameraScript> ().StartShake (0.25f);
			} else {
				MainCameraGO.GetComponent<CameraScript> ().StartShake (1.25f);
			}
			if (Player1Bool) {
				PlayerMovementGO.GetComponent<PlayerMovement> ().Player2AttackerBool = false;
			}
			if(!Player1Bool){
				PlayerMovementGO.GetComponent<PlayerMovement> ().Player1AttackerBool = false;
			}
			BlockSoundFunc ();
			PlayerAnim.SetBool ("Break", true);
			HeadPunchBool = false;
			BodyBool = false;
			// Clearing BodyBool stops this branch from running again next frame. BlockBodyBool
			// hands the opponent's guard over to BlockFunc's hold timer.
			BlockBodyBool = true;
		}

		//HEADBlock
		if (OtherPlayer.GetComponent<InputScript> ().BlockUPBool && HeadBool && HeadPunchBool) {
			// A blocked super punch ends its super state here and restores the opponent's layer 1
			// weight, so it cannot start the KO bar later.
			if (SuperPunchActivBool) {
				SuperPunchActivBool = false;
				OtherPlayer.GetComponent<Animator> ().SetLayerWeight (1, 0.8f);
			}
			HitStrike += 1;
			TotalBlocks += 1;
			// Same chip-damage formula and life guard as the body block above.
			if (OtherPlayer.GetComponent<HealthScript> ().life > SendDamage * (0.5f - DefenseF / 250f) * AddRageDamageValue * AddComboDamage) {
				OtherPlayer.GetComponent<HealthScript> ().GetLife (-SendDamage * (0.5f - DefenseF / 250f) * AddRageDamageValue * AddComboDamage, 5);
			}
			if (Player1Bool) {
				MainCameraGO.GetComponent<CameraScript> ().Player1Bool = true;
			}else {
				MainCameraGO.GetComponent<CameraScript> ().Player1Bool = false;
			}
			if (!ComboActivBool) {
				MainCameraGO.GetComponent<CameraScript> ().StartShake (0.25f);
			} else {
				MainCameraGO.GetComponent<CameraScript> ().StartShake (1.25f);
			}
			if (Player1Bool) {
				PlayerMovementGO.GetComponent<PlayerMovement> ().Player2AttackerBool = false;
			}
			if(!Player1Bool){
				PlayerMovementGO.GetComponent<PlayerMovement> ().Player1AttackerBool = false;
			}
			gameObject.GetComponent<HealthScript> ().GetEnergy (-5.0f);
			BlockHeadBool = true;
			BlockSoundFunc ();
			PlayerAnim.SetBool ("Break", true);
			HeadPunchBool = false;
			HeadBool = false;
			// The direction flag picks the opponent's block animation, and an upward punch uses
			// the centre block.
			if (FrontBool) {
				OtherPlayer.GetComponent<Animator> ().Play ("BlockCenter");
				FrontBool = false;
			}
			if (UpBool) {
				OtherPlayer.GetComponent<Animator> ().Play ("BlockCenter");
				UpBool = false;
			}
			if (RightBool) {
				OtherPlayer.GetComponent<Animator> ().Play ("BlockRight");
				RightBool = false;
			}
			if (LeftBool) {
				OtherPlayer.GetComponent<Animator> ().Play ("BlockLeft");
				LeftBool = false;
			}
		}

		//HEADPUNCH
		if (HeadBool && HeadPunchBool && !OtherPlayer.GetComponent<InputScript> ().BlockUPBool) {
			// A clean head hit. The hit is counted, both bars fill, a normal or hard sound plays,
			// and the opponent loses SendDamage × AddRageDamageValue × AddComboDamage. The
			// reaction animation, shake and drop or blood effect come from the direction flag.
			ReplayAttack = ReplayAttackNow;
			TotalHits += 1;
			HitStrike += 1;
			RoundHits += 1;

			// Only clean hits fill the combo and super bars, so blocked punches never earn
			// buttons.
			ComboBarFunc ();
			SuperPunchBarFunc ();
			if (!SuperPunchActivBool) {
				PunchSound ();
			}else {
				HardPunchSoundSoundFunc ();
				// A super punch that lands starts the opponent's KO bar, unless this fighter is in
				// practice or the bar is already showing.
				if (!GetComponent<HealthScript>().PracticeBool && !OtherPlayer.GetComponent<HealthScript> ().KOBarAll.activeSelf) {
					OtherPlayer.GetComponent<HealthScript> ().StartKoBar (OtherPlayer);
				}
			}
			if (SuperPunchActivBool) {
				SuperPunchActivBool = false;
				OtherPlayer.GetComponent<Animator> ().SetLayerWeight (1, 0.8f);
			}
			if (Player1Bool) {
				MainCameraGO.GetComponent<CameraScript> ().Player1Bool = true;
			}else {
				MainCameraGO.GetComponent<CameraScript> ().Player1Bool = false;
			}
			if (Player1Bool) {
				PlayerMovementGO.GetComponent<PlayerMovement> ().Player2AttackerBool = false;
			}
			if(!Player1Bool){
				PlayerMovementGO.GetComponent<PlayerMovement> ().Player1AttackerBool = false;
			}
			PlayerAnim.SetBool ("Break", true);
			// Each direction passes its own code as GetLife's second argument: 4 front, 3 up, 2
			// right and 1 left, with 5 used for body hits and blocks.
			if (FrontBool) {
				OtherPlayer.GetComponent<HealthScript> ().GetLife (-SendDamage * AddRageDamageValue * AddComboDamage, 4);
				OtherPlayer.GetComponent<Animator> ().Play ("HeadBack");
				if (!ComboActivBool) {
					MainCameraGO.GetComponent<CameraScript> ().StartShake (0.5f);
				} else {
					MainCameraGO.GetComponent<CameraScript> ().StartShake (1.25f);
				}
				if (!OtherPlayer.GetComponent<InputScript> ().BloodDropsBool) {
					FrontHitDrops.SetActive (true);
					FrontHitDrops.GetComponent<Animator> ().Play ("Drops");
				} else {
					FrontHitBlood.SetActive (true);
					FrontHitBlood.GetComponent<Animator> ().Play ("Drops");
				}
				FrontBool = false;
			}
			if (UpBool) {
				OtherPlayer.GetComponent<HealthScript> ().GetLife (-SendDamage* AddRageDamageValue * AddComboDamage, 3);
				OtherPlayer.GetComponent<Animator> ().Play ("HeadUp");
				UpBool = false;
				if (!ComboActivBool) {
					MainCameraGO.GetComponent<CameraScript> ().StartShake (1f);
				} else {
					MainCameraGO.GetComponent<CameraScript> ().StartShake (1.25f);
				}
				if (!OtherPlayer.GetComponent<InputScript> ().BloodDropsBool) {
					FrontHitDrops.SetActive (true);
					FrontHitDrops.GetComponent<Animator> ().Play ("Drops");
				} else {
					FrontHitBlood.SetActive (true);
					FrontHitBlood.GetComponent<Animator> ().Play ("Drops");
				}
			}
			if (RightBool) {
				if (!ComboActivBool) {
					MainCameraGO.GetComponent<CameraScript> ().StartShake (0.5f);
				} else {
					MainCameraGO.GetComponent<CameraScript> ().StartShake (1.25f);
				}
				OtherPlayer.GetComponent<HealthScript> ().GetLife (-SendDamage* AddRageDamageValue * AddComboDamage, 2);
				OtherPlayer.GetComponent<Animator> ().Play ("HeadRight");
				RightBool = false;
				if (!OtherPlayer.GetComponent<InputScript> ().BloodDropsBool) {
					RightHitDrops.SetActive (true);
					RightHitDrops.GetComponent<Animator> ().Play ("Drops");
				} else {
					RightHitBlood.SetActive (true);
					RightHitBlood.GetComponent<Animator> ().Play ("Drops");
				}
			}
			if (LeftBool) {
				if (!ComboActivBool) {
					MainCameraGO.GetComponent<CameraScript> ().StartShake (0.5f);
				} else {
					MainCameraGO.GetComponent<CameraScript> ().StartShake (1.25f);
				}
				OtherPlayer.GetComponent<HealthScript> ().GetLife (-SendDamage* AddRageDamageValue * AddComboDamage, 1);
				OtherPlayer.GetComponent<Animator> ().Play ("HeadLeft");
				LeftBool = false;
				if (!OtherPlayer.GetComponent<InputScript> ().BloodDropsBool) {
					LeftHitDrops.SetActive (true);
					LeftHitDrops.GetComponent<Animator> ().Play ("Drops");
				} else {
					LeftHitBlood.SetActive (true);
					LeftHitBlood.GetComponent<Animator> ().Play ("Drops");
				}
			}
			// Clearing both flags ends the hit so it resolves once. A direction flag that was not
			// set leaves the hit counted without damage or a reaction.
			HeadPunchBool = false;
			HeadBool = false;
		}
		//BODYPUNCH
		if (BodyBool && BodyPunchBool && !OtherPlayer.GetComponent<InputScript> ().BlockDownBool) {
			// A clean body hit. It takes full damage with the same multipliers as a head hit,
			// calls StromatchHit with −0.25 on the opponent, and plays the left or right body
			// reaction.
			HitStrike += 1;
			TotalHits += 1;
			RoundHits += 1;
			ReplayAttack = ReplayAttackNow;

			ComboBarFunc ();
			SuperPunchBarFunc ();
			PunchSound ();
			if (Player1Bool) {
				MainCameraGO.GetComponent<CameraScript> ().Player1Bool = true;
			}else {
				MainCameraGO.GetComponent<CameraScript> ().Player1Bool = false;
			}
			if (!ComboActivBool) {
				MainCameraGO.GetComponent<CameraScript> ().StartShake (0.35f);
			} else {
				MainCameraGO.GetComponent<CameraScript> ().StartShake (1.25f);
			}
			if (Player1Bool) {
				PlayerMovementGO.GetComponent<PlayerMovement> ().Player2AttackerBool = false;
			}
			if(!Player1Bool){
				PlayerMovementGO.GetComponent<PlayerMovement> ().Player1AttackerBool = false;
			}
			//Energy
			OtherPlayer.GetComponent<HealthScript> ().StromatchHit (-0.25f);
			// Body hits always pass code 5, whatever the side.
			OtherPlayer.GetComponent<HealthScript> ().GetLife (-SendDamage * AddRageDamageValue * AddComboDamage, 5);
			PlayerAnim.SetBool ("Break", true);
			if (BodyLeftBool) {
				OtherPlayer.GetComponent<Animator> ().Play ("LeftBody");
				BodyLeftBool = false;
			}
			if (BodyRightBool) {
				OtherPlayer.GetComponent<Animator> ().Play ("RightBody");
				BodyRightBool = false;
			}
			HeadPunchBool = false;
			BodyBool = false;
		}
		// Runs after hit resolution, so the BlockHeadBool or BlockBodyBool set above starts
		// counting in the same frame.
		BlockFunc ();
	}
	/// <summary>
	/// Written by StopAnimOnHit and read in Update to re-apply a turn or movement that was
	/// interrupted.
	/// </summary>
	bool StartRotationBool;
	float timer;
	/// <summary>
	/// Stops the ring movement when both fighters are in the ring and records what was interrupted.
	/// A turn pre-loads timer to 1.2, so Update restores it about 0.05 s later. Player movement
	/// records 3 or 4 and waits the full 1.25 s.
	/// </summary>
	void StopAnimOnHit(){
		StartRotationBool = true;
		timer = 0;
		// With fewer than two fighters in the ring, only the restore timer restarts, and nothing
		// is recorded or stopped.
		if (PlayerMovementGO.GetComponent<PlayerMovement>().MidPositionGO.GetComponent<MidPosition>().PlayersInTheRing == 2 ) {
			if (PlayerMovementGO.GetComponent<PlayerMovement> ().TurnAroundLeft) {
				timer = 1.2f;
				RecordTurnInt = 1;
				if (Player1Bool) {
					PlayerMovementGO.GetComponent<PlayerMovement> ().Player2TurnBool = true;
				}
				if (!Player1Bool) {
					PlayerMovementGO.GetComponent<PlayerMovement> ().Player1TurnBool = true;
				}
			}
			if (PlayerMovementGO.GetComponent<PlayerMovement> ().TurnAroundRight) {
				timer = 1.2f;
				RecordTurnInt = 2;
				if (Player1Bool) {
					PlayerMovementGO.GetComponent<PlayerMovement> ().Player2TurnBool = true;
				}
				if (!Player1Bool) {
					PlayerMovementGO.GetComponent<PlayerMovement> ().Player1TurnBool = true;
				}
			}
			// These checks come after the turn checks, so movement overrides a recorded turn in
			// RecordTurnInt, and player two's movement wins over player one's.
			if (PlayerMovementGO.GetComponent<PlayerMovement> ().Player1MovementBool) {
				RecordTurnInt = 3;
			}
			if (PlayerMovementGO.GetComponent<PlayerMovement> ().Player2MovementBool) {
				RecordTurnInt = 4;
			}
			PlayerMovementGO.GetComponent<PlayerMovement> ().StopMovement ();
		}
	}
}
