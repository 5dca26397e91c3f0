using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On each fighter: life and energy, the super punch's KO bar, cuts, and the knockdown with its
/// count. Life runs from 0 to StartLife and energy from 0 to StartEnergy; energy comes back over
/// time toward StartEnergy. A fighter whose life runs out goes down (not in practice): fighting
/// stops and KOText counts. Player 1 can get up through the CornerMiniGame (StartBackToFight);
/// the count reaching its end is a KO, reported once (SendKoOnce).
/// </summary>
public class HealthScript : MonoBehaviour {
    public float life;
    public float StartLife;
    public float energy;
    public float StartEnergy;
    public float MaxEnergyPool;
    public GameObject KOBarAll;
    public float KoLife;
    public float StartKOBarLife;
    public float CutTotalF;
    public bool PracticeBool;
    public bool SendKoOnce;

    public GameObject GameLogicGO;
    public GameObject KOTextGO;
    // Player 1's get-up mini-game (CornerMiniGame); the opponent has none.
    public GameObject MiniGameGO;

    // The bars on screen, where the scene holds them.
    public Image LifeBarImg;
    public Image EnergyBarImg;
    public Image KOBarImg;

    // Energy regained per second, up to StartEnergy.
    public float EnergyRecovery = 5f;
    // Seconds a landed super punch keeps the KO bar up.
    public float KOBarTime = 5f;
    // Head damage taken, as a part of StartLife, before the fighter bleeds.
    public float CutLimit = 0.25f;
    // The part of StartLife a fighter has after getting up.
    public float GetUpLife = 0.3f;

    // Down and being counted; knockdowns in this fight.
    public bool KnockDownBool;
    public int KnockDowns;

    void Start()
    {
        Restart();
    }

    /// <summary>
    /// Full life and StartEnergy, no knockdown, no KO bar, no bleeding.
    /// </summary>
    public void Restart()
    {
        life = StartLife;
        energy = StartEnergy;
        KnockDownBool = false;
        KnockDowns = 0;
        EndKoBar();
        GetComponent<InputScript>().BloodDropsBool = false;
        UpdateBars();
    }

    /// <summary>
    /// Adds (recovery) or takes (damage) life, up to StartLife. Reaction 1-4 is a head hit (left,
    /// right, up, front), whose damage adds to the cuts; 5 a body hit or a blocked punch; 0
    /// recovery. Damage that takes the last life knocks the fighter down, except in practice.
    /// </summary>
    public void GetLife(float amount, int reaction)
    {
        life += amount;
        if (life > StartLife)
        {
            life = StartLife;
        }
        if (amount < 0 && reaction >= 1 && reaction <= 4)
        {
            CutTotalF -= amount;
            if (CutTotalF > StartLife * CutLimit)
            {
                GetComponent<InputScript>().BloodDropsBool = true;
            }
        }
        if (life <= 0)
        {
            life = 0;
            if (amount < 0 && !KnockDownBool && !PracticeBool)
            {
                KnockDown();
            }
        }
        UpdateBars();
    }

    /// <summary>
    /// Adds or takes energy, kept between 0 and StartEnergy.
    /// </summary>
    public void GetEnergy(float amount)
    {
        energy += amount;
        if (energy > StartEnergy)
        {
            energy = StartEnergy;
        }
        if (energy < 0)
        {
            energy = 0;
        }
        UpdateBars();
    }

    /// <summary>
    /// A body hit takes the given part of the fighter's energy (-0.25 takes a quarter).
    /// </summary>
    public void StromatchHit(float amount)
    {
        GetEnergy(energy * amount);
    }

    /// <summary>
    /// A landed super punch puts the fighter in trouble: the KO bar shows and runs down over
    /// KOBarTime seconds.
    /// </summary>
    public void StartKoBar(GameObject player)
    {
        StartKOBarLife = KOBarTime;
        KoLife = StartKOBarLife;
        KOBarAll.SetActive(true);
        player.GetComponent<Animator>().SetBool("TroubleBool", true);
        Debug.Log(name + " KO bar");
        UpdateBars();
    }

    void EndKoBar()
    {
        KoLife = 0;
        StartKOBarLife = 0;
        // Practice scenes may hold no KO bar.
        if (KOBarAll)
        {
            KOBarAll.SetActive(false);
        }
        GetComponent<Animator>().SetBool("TroubleBool", false);
    }

    /// <summary>
    /// The fighter goes down: the knockdown is counted for the round, fighting stops, the KO camera
    /// shows and KOText counts with its sound; player 1 gets the mini-game to get up.
    /// </summary>
    void KnockDown()
    {
        KnockDownBool = true;
        KnockDowns++;
        bool player1 = GetComponent<InputScript>().Player1Bool;
        StartScript startScript = GameLogicGO.GetComponent<StartScript>();
        if (player1)
        {
            startScript.KOPlayer1ThisRound++;
        }
        else
        {
            startScript.KOPlayer2ThisRound++;
        }
        Debug.Log(name + " is down (" + KnockDowns + ")");

        startScript.DisableInputScript();
        startScript.DisableAI();
        GameLogicGO.GetComponent<PlayerMovement>().enabled = false;
        GameLogicGO.GetComponent<RoundTimer>().enabled = false;
        startScript.Player1.GetComponent<RandomRage>().Reset();
        startScript.Player2.GetComponent<RandomRage>().Reset();
        EndKoBar();

        KOText koText = KOTextGO.GetComponent<KOText>();
        koText.Player1bool = player1;
        koText.Player1Bool = player1;
        koText.KoCounter = 0;
        koText.Timer = 0;
        koText.StartOnce = false;
        KOTextGO.SetActive(true);
        koText.KOCounterSoundStart();
        koText.KOCamera.SetActive(true);
        koText.MainCamera.SetActive(false);

        if (player1)
        {
            koText.KOEyeCloseImg.SetActive(true);
            MiniGameGO.SetActive(true);
            MiniGameGO.GetComponent<CornerMiniGame>().KoCounter = KnockDowns;
            MiniGameGO.GetComponent<CornerMiniGame>().sizeZero();
        }
    }

    /// <summary>
    /// Called by the mini-game: the fighter stands up with GetUpLife of StartLife, the count and the
    /// KO camera go away and control is handed back.
    /// </summary>
    public void StartBackToFight()
    {
        KnockDownBool = false;
        life = StartLife * GetUpLife;
        Debug.Log(name + " is back up");

        KOText koText = KOTextGO.GetComponent<KOText>();
        koText.KOCounterSoundStop();
        KOTextGO.SetActive(false);
        koText.KOEyeCloseImg.SetActive(false);
        koText.KOCamera.SetActive(false);
        koText.MainCamera.SetActive(true);
        if (MiniGameGO)
        {
            MiniGameGO.SetActive(false);
        }
        UpdateBars();

        GameLogicGO.GetComponent<StartScript>().EnableALL();
    }

    /// <summary>
    /// The count reached its end: a KO. For player 1 KOText.ResetAndKO has already run; for the
    /// opponent the same end runs here. In the ladder (LastScene 50) the KO goes to
    /// ChallangeInGame; otherwise to the replay (ReplayScript.FirsCamStart), which gives the winner
    /// the victory pose and sound and saves FightWon (1 when player 1 won).
    /// </summary>
    void KnockOut()
    {
        KnockDownBool = false;
        if (SendKoOnce)
        {
            return;
        }
        SendKoOnce = true;
        bool player1 = GetComponent<InputScript>().Player1Bool;
        KOText koText = KOTextGO.GetComponent<KOText>();
        koText.KOCounterSoundStop();
        if (MiniGameGO)
        {
            MiniGameGO.SetActive(false);
        }
        Debug.Log(name + " KO");

        if (!player1)
        {
            koText.FirstKOCameraGO.SetActive(true);
            koText.KOCamera.SetActive(false);
            GetComponent<RandomRage>().Reset();
            GetComponent<MotionPlayer>().KOAnimation();
        }

        if (PlayerPrefs.GetInt("LastScene") == 50)
        {
            GameLogicGO.GetComponent<ChallangeInGame>().ChallangerWinner(player1);
            return;
        }

        // The replay gives the winner the victory pose and sound and saves FightWon.
        if (!player1)
        {
            GameLogicGO.GetComponent<ReplayScript>().FirsCamStart(false);
        }
        Debug.Log((player1 ? "Player 2" : "Player 1") + " wins by KO");
    }

    void UpdateBars()
    {
        if (LifeBarImg)
        {
            LifeBarImg.rectTransform.localScale = new Vector3(life / StartLife, 1, 1);
        }
        if (EnergyBarImg)
        {
            EnergyBarImg.rectTransform.localScale = new Vector3(energy / MaxEnergyPool, 1, 1);
        }
        if (KOBarImg && StartKOBarLife > 0)
        {
            KOBarImg.rectTransform.localScale = new Vector3(KoLife / StartKOBarLife, 1, 1);
        }
    }

    void Update()
    {
        if (!KnockDownBool && energy < StartEnergy)
        {
            GetEnergy(EnergyRecovery * Time.deltaTime);
        }

        if (KOBarAll && KOBarAll.activeSelf)
        {
            KoLife -= Time.deltaTime;
            UpdateBars();
            if (KoLife <= 0)
            {
                EndKoBar();
            }
        }

        // KOText hides itself when its count ends; getting up clears KnockDownBool first.
        if (KnockDownBool && !KOTextGO.activeSelf)
        {
            KnockOut();
        }
    }
}
