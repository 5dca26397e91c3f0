/*
 * Runs the second fighter as a computer opponent by calling attack methods on InputScriptPlayer2.
 * While the fighters are within 1.5 units, Update counts up PunchTimer. Once the punch interval
 * passes and Player1 is idle, it throws a rolled punch through SpecialRandomHits, and that punch
 * is sometimes followed half a second later by one or two more. CounterAttack may answer with a
 * rolled counter through RegularKicksRandomHits. Both hit paths swap in a cycling super move when
 * this object's InputScript TotalHits reaches a new multiple of 20 or 15. Every five seconds a
 * stance is rerolled, and it rewrites PunchInterval, CounterAttackChance and DamagePercentage from
 * the Start values.
 */
using UnityEngine;

public class AI : MonoBehaviour {

	/// <summary>
	/// Roll from 1 to 21, set in Update just before each SpecialRandomHits call. RandomHits maps 1
	/// to 18 to a punch and throws nothing for 19 to 21.
	/// </summary>
	private int PunchesInt;
	/// <summary>
	/// Set by the timing code in Update when a punch is due, then consumed and cleared in the same
	/// frame.
	/// </summary>
	public bool PunchRandomBool;

	/// <summary>
	/// Seconds spent within 1.5 units since the last punch. It keeps its value while the fighters
	/// are apart, so the count resumes when they close in again.
	/// </summary>
	public float PunchTimer;
	/// <summary>
	/// Seconds between punches. Each stance method overwrites it from StartPunchInterval, so the
	/// default of 4 lasts only until the first stance roll.
	/// </summary>
	public float PunchInterval = 4f;
	public float InterruptingPercentage;

    public InputScript InputScriptPlayer2;
    public GameObject PlayerMovementGO;
    public GameObject Player1;

    public Animator Player1Anim;
    public Animator Player2Anim;

    public float StartPunchInterval;
    public float StartCounterAttackChance;
    private int PunchCounter;
    
    public float StartDamagePercentage;

    // Naechster Schlag VALUE!!!

    public int NEXTHITINT;

    public int KickCounter;
    public int KickLoop;

    /// <summary>
    /// Position in the SpecialRandomHits super cycle: 1 gives SuperJab, 2 gives SuperHook, 3 gives
    /// SuperUppercut and then it returns to 0.
    /// </summary>
    public int SpecialKickCounter;
    public int KickLoop2;

    /// <summary>
    /// Position in the counter super cycle: 1 gives SuperJab, 2 gives SuperUppercut, 3 gives
    /// SuperHook and then it returns to 0.
    /// </summary>
    private int regularKickCounter;

    // Random Hits als CounterAttack

    private int OldKick;
    /// <summary>
    /// TotalHits seen at the last SpecialRandomHits call, so one multiple of 15 yields only one
    /// super.
    /// </summary>
    private int OldSpecialKick;
    /// <summary>
    /// Counter roll from 1 to 18, set by CounterAttack. The values 1 and 18 each come from 499 raw
    /// values instead of 1000, so they appear about half as often as the rest.
    /// </summary>
    private int CounterAttackInt;

    private int KickCounterINT;

    /// <summary>
    /// Set when a punch rolls a follow-up. Cleared once the follow-up is thrown or energy drops
    /// under 25.
    /// </summary>
    private bool HitStrikes;
    private float HitStrikeTimer;

    /// <summary>
    /// Works roughly as a percentage: CounterAttack compares a roll of 1 to 1000 against ten times
    /// this value.
    /// </summary>
    public float CounterAttackChance;
    private bool CounterAttackBool;
    public bool NoEnergyHitOnce;
    public float ComboDoneTimer;

    /// <summary>
    /// Keeps the base punch interval but raises damage by 20% and counter chance by 25%; for
    /// example, a start chance of 20 becomes 25.
    /// </summary>
    public void AgressivTrigger() {

        PunchInterval = StartPunchInterval;
        gameObject.GetComponent<InputScript>().DamagePercentage = StartDamagePercentage * 1.2f;
        CounterAttackChance = StartCounterAttackChance * 1.25f;

    }

    /// <summary>
    /// Slows punching by 20% (4 s becomes 4.8 s) and lowers counter chance to 85% of its start
    /// value, with base damage.
    /// </summary>
    public void DefensivTrigger() {

        PunchInterval = StartPunchInterval * 1.2f;
        CounterAttackChance = StartCounterAttackChance * 0.85f;
        gameObject.GetComponent<InputScript>().DamagePercentage = StartDamagePercentage;
    }

    /// <summary>
    /// Restores all three values to their starting figures.
    /// </summary>
    public void MixedTrigger() {
        CounterAttackChance = StartCounterAttackChance;
        PunchInterval = StartPunchInterval;
        gameObject.GetComponent<InputScript>().DamagePercentage = StartDamagePercentage;
    }

    /// <summary>
    /// A float roll from 1000 to 3999 divided by 1000 truncates to 1, 2 or 3, picking aggressive,
    /// defensive or mixed with about equal odds. Even 3999 gives 3.999, so no fourth case arises.
    /// </summary>
    private void AgressionFunc() {
        float APercentage = Random.Range(1000f, 3999f);
        APercentage /= 1000;
        int AState = (int)APercentage;
        if (AState == 1) {
            AgressivTrigger();
        }
        if (AState == 2) {
            DefensivTrigger();
        }
        if (AState == 3) {
            MixedTrigger();
        }
    }

    /// <summary>
    /// Throws a super when this fighter's TotalHits is nonzero, differs from the last value seen
    /// here and is a multiple of 20. For example, at 20 hits the first call throws SuperJab, at 40
    /// SuperUppercut and at 60 SuperHook, after which the cycle restarts. Every other case throws
    /// the rolled counter from RandomHitsCounter.
    /// </summary>
    public void RegularKicksRandomHits() {

        Debug.Log("COUNTER ATTACK!");

        int hitsTotal = GetComponent<InputScript>().TotalHits;

        if (hitsTotal != 0) {
            if (OldKick != hitsTotal) {
                if (hitsTotal % 20 == 0) {
                     regularKickCounter++;
                     if (regularKickCounter == 1) {
                        InputScriptPlayer2.SuperJab();
                     }
                     if (regularKickCounter == 2) {
                      InputScriptPlayer2.SuperUppercut();
                     }
                     if (regularKickCounter >= 3) {
                      InputScriptPlayer2.SuperHook();
                      regularKickCounter = 0;
                     }
                   }
                  else {
                     RandomHitsCounter();
                  }
             } else {
                RandomHitsCounter();
             }
        } else {
            RandomHitsCounter();
        }
        // Stored on every call, so a later counter at the same total falls through to a normal
        // counter.
        OldKick = hitsTotal;
    }


    /// <summary>
    /// Maps CounterAttackInt to a counter. Values 7 to 12 pick body counters, while 1 to 6 and 13
    /// to 18 pick the same six head counters, so head counters come up about twice as often.
    /// </summary>
    public void RandomHitsCounter() {

        switch (CounterAttackInt) {

        case 18:
            InputScriptPlayer2.RightUppercutCounter();
            break;
        case 17:
            InputScriptPlayer2.RightHookCounter();
            break;
        case 16:
            InputScriptPlayer2.RightJabCounter();
            break;
        case 15:
            InputScriptPlayer2.LeftUppercutCounter();
            break;
        case 14:
            InputScriptPlayer2.LeftHookCounter();
            break;
        case 13:
            InputScriptPlayer2.LeftJabCounter();
            break;
        case 12:
            InputScriptPlayer2.RightUppercutBodyCounter();
            break;
        case 11:
            InputScriptPlayer2.RightHookBodyCounter();
            break;
        case 10:
            InputScriptPlayer2.RightJabBodyCounter();
            break;
        case 9:
            InputScriptPlayer2.LeftUppercutBodyCounter();
            break;
        case 8:
            InputScriptPlayer2.LeftHookBodyCounter();
            break;
        case 7:
            InputScriptPlayer2.LeftJabBodyCounter();
            break;
        case 6:
            InputScriptPlayer2.RightUppercutCounter();
            break;
        case 5:
            InputScriptPlayer2.RightHookCounter();
            break;
        case 4:
            InputScriptPlayer2.RightJabCounter();
            break;
        case 3:
            InputScriptPlayer2.LeftUppercutCounter();
            break;
        case 2:
            InputScriptPlayer2.LeftHookCounter();
            break;
        case 1:
            InputScriptPlayer2.LeftJabCounter();
            break;
        default: print("Incorrect RandomHit Int!");
            break;
        }
    }

    /// <summary>
    /// Works like the counter path but for normal punches, using multiples of 15 and the order Jab,
    /// Hook, Uppercut. Its last-seen total and cycle are kept apart from the counter path, so 60
    /// hits can trigger a super on both.
    /// </summary>
    public void SpecialRandomHits() {
        int hitsTotal = GetComponent<InputScript>().TotalHits;
        if (hitsTotal != 0 && OldSpecialKick != hitsTotal && hitsTotal % 15 == 0) {
            SpecialKickCounter++;
            if (SpecialKickCounter == 1) {
                InputScriptPlayer2.SuperJab();
            }
            if (SpecialKickCounter == 2) {
                InputScriptPlayer2.SuperHook();
            }
            if (SpecialKickCounter >= 3) {
                InputScriptPlayer2.SuperUppercut();
                SpecialKickCounter = 0;
            }
        } else {
            // Falls back to the punch in PunchesInt, which the caller must set first.
            RandomHits();
        }
        OldSpecialKick = hitsTotal;
    }

	/// <summary>
	/// Maps PunchesInt to a punch: 7 to 12 are body blows, and 1 to 6 and 13 to 18 are the same six
	/// head punches. Values outside 1 to 18 match no case and throw nothing.
	/// </summary>
	public void RandomHits() {

        switch (PunchesInt) {

        case 18:
            InputScriptPlayer2.RightUppercut();
            break;
        case 17:
            InputScriptPlayer2.RightHook();
            break;
        case 16:
            InputScriptPlayer2.RightJab();
            break;
        case 15:
            InputScriptPlayer2.LeftUppercut();
            break;
        case 14:
            InputScriptPlayer2.LeftHook();
            break;
        case 13:
            InputScriptPlayer2.LeftJab();
            break;
        case 12:
            InputScriptPlayer2.RightUppercutBody();
            break;
        case 11:
            InputScriptPlayer2.RightHookBody();
            break;
        case 10:
            InputScriptPlayer2.RightJabBody();
            break;
        case 9:
            InputScriptPlayer2.LeftUppercutBody();
            break;
        case 8:
            InputScriptPlayer2.LeftHookBody();
            break;
        case 7:
            InputScriptPlayer2.LeftJabBody();
            break;
        case 6:
            InputScriptPlayer2.RightUppercut();
            break;
        case 5:
            InputScriptPlayer2.RightHook();
            break;
        case 4:
            InputScriptPlayer2.RightJab();
            break;
        case 3:
            InputScriptPlayer2.LeftUppercut();
            break;
        case 2:
            InputScriptPlayer2.LeftHook();
            break;
        case 1:
            InputScriptPlayer2.LeftJab();
            break;

       }

	}

    public void CounterAttack(float DeleayTime) {

        // Acts only within 1.5 units, with more than 25 energy and outside the combo cooldown. For
        // example, a CounterAttackChance of 25 gives a threshold of 250 against a roll of 1 to
        // 1000, about one chance in four.
        if (PlayerMovementGO.GetComponent<PlayerMovement>().distanceToPlayers < 1.5f && GetComponent<HealthScript>().energy > 25f && !ComboDoneBool) {
        float CounterAttackRan = Random.Range(1f, 1000f);
        if (CounterAttackRan < (CounterAttackChance*10)) {
        // The integer Range excludes 18499, so after dividing by 1000 the value runs from 1.501 to
        // 18.498 and truncates to 1 to 18.
        float CounterAttackPercentage = Random.Range(1501, 18499);
        CounterAttackPercentage /= 1000;
        if (CounterAttackPercentage > 18) {CounterAttackPercentage = 18;}
        CounterAttackInt = (int)CounterAttackPercentage;
        RegularKicksRandomHits();
        // After a counter is thrown, Player1's InputScript is blocked from attacking and its timer
        // restarts at zero.
        Player1.GetComponent<InputScript>().CantAttackBool = true;
        Player1.GetComponent<InputScript>().CantAttackTimer = 0;
        }
        }

    }
    private float TriggerTimer;
    public bool PracticeBool;

    private float LittleDelayF;
    private bool AttackBool;
    public bool PassivPlayed;

    public bool ComboDoneBool;

    void Update() {

        if (!PracticeBool) {
        // Stances reroll only while this fighter is alive, the KO bar is hidden and RandomRage is
        // not raging. With PracticeBool set, the current values stay.
        if (gameObject.GetComponent<HealthScript>().life > 0 && !gameObject.GetComponent<HealthScript>().KOBarAll.activeSelf && !gameObject.GetComponent<RandomRage>().RageBool ) {

        TriggerTimer += Time.deltaTime;
        if (TriggerTimer > 5f) {
        AgressionFunc();
        TriggerTimer = 0;
        }

        }
        }

        // ComboDoneBool clears itself after 2.25 seconds. While it is set, the whole block below
        // is skipped (no punches, follow-ups or timer advance), and CounterAttack refuses as well.
        if (ComboDoneBool) {
            ComboDoneTimer += Time.deltaTime;
            if (ComboDoneTimer > 2.25f) {
                ComboDoneTimer = 0;
                ComboDoneBool = false;
            }
        }
        // AFTER x Hit

        if (!ComboDoneBool) {
        // Below 25 energy a pending follow-up is dropped, but an AttackBool delay that is already
        // counting still fires.
        if (gameObject.GetComponent<HealthScript>().energy < 25f) {
        HitStrikes = false;
        }

        // Half a second after AttackBool is set, a roll under 500 on 1 to 1000 throws one more
        // rolled punch; otherwise it throws two in the same frame. Each goes through
        // SpecialRandomHits, so a multiple of 15 on TotalHits can turn one into a super.
        if (AttackBool) {
            LittleDelayF += Time.deltaTime;
            if (LittleDelayF > 0.5f) {
                LittleDelayF = 0;
                AttackBool = false;
                float NoEnergyFirstAttack = Random.Range(1f, 1000f);
                if (NoEnergyFirstAttack < 500) {
                        // Integer range 1000 to 21498 divided by 1000 truncates to 1 to 21, and 21
                        // comes from only 499 values.
                        float BeforePunchesInt = Random.Range(1000, 21499);
                        BeforePunchesInt /= 1000;
                        PunchesInt = (int)BeforePunchesInt;
                        SpecialRandomHits();
                }
                else {
                        float BeforePunchesInt = Random.Range(1000, 21499);
                        BeforePunchesInt /= 1000;
                        PunchesInt = (int)BeforePunchesInt;
                        SpecialRandomHits();
                        float BeforePunchesInt1 = Random.Range(1000, 21499);
                        BeforePunchesInt1 /= 1000;
                        PunchesInt = (int)BeforePunchesInt1;
                        SpecialRandomHits();
                }
                    // Resetting PunchTimer makes the next regular punch wait a full interval after
                    // the follow-up.
                    PunchTimer = 0f;
                    PunchRandomBool = false;
                    HitStrikes = false;
            }
        }

        if (HitStrikes) {
            // The follow-up waits until Player1 has no queued attack and its Animator Attack
            // integer is 0.
            if (!Player1.GetComponent<InputScript>().NextAttackBool && Player1.GetComponent<Animator>().GetInteger("Attack") == 0) {

                if (!AttackBool) {
                AttackBool = true;
                }
            }
        }


        if (PlayerMovementGO.GetComponent<PlayerMovement>().distanceToPlayers < 1.5f) {

        PunchTimer += Time.deltaTime;

        if (gameObject.GetComponent<HealthScript>().energy > 50f) {

            // Above 50 energy the wait shortens to PunchInterval divided by 1.15; for example, 4 s
            // becomes about 3.48 s.
            float BeforeHit = (PunchInterval/1.15f);
            // if the punch will hit the next time
            if (PunchTimer > (BeforeHit)) {
                   // If Player1 is mid-attack, the timer keeps running past the threshold, and the
                   // punch comes in the first frame Player1 is free.
                   if (!Player1.GetComponent<InputScript>().NextAttackBool && Player1.GetComponent<Animator>().GetInteger("Attack") == 0) {
                        NoEnergyHitOnce = false;
                        PunchRandomBool = true;
                        PunchTimer = 0f;
                   }
                }

        }
        else {

            if (PunchTimer > PunchInterval) {
                if (!Player1.GetComponent<InputScript>().NextAttackBool && Player1.GetComponent<Animator>().GetInteger("Attack") == 0) {
                    NoEnergyHitOnce = false;
                    PunchRandomBool = true;
                    PunchTimer = 0f;
                }
            }
        }

        if (PunchRandomBool) {
            float BeforePunchesInt = Random.Range(1000, 21499);
            BeforePunchesInt /= 1000;
            PunchesInt = (int)BeforePunchesInt;
            SpecialRandomHits();
                // A roll above 500 on 1 to 1000 gives about even odds of flagging a follow-up.
                float CombohitP = Random.Range(1f, 1000f);
                if (CombohitP > 500) {
                    HitStrikes = true;
                }
            PunchRandomBool = false;
        }
        }
        }
	}


}
