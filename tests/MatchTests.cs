/*
 * Builds the quick fight scene by hand from plain objects and drives it frame by frame through the
 * engine host, with input given by Input.PressKey, Input.SetTouches and direct calls on
 * InputScript. Fighter assembles each boxer with hand hit detectors and named head and body
 * colliders. Scene wires both boxers to the shared game logic object, the corner mini game and the
 * KO text. Fight runs the scene past the skipped intro until player 1 has control. Tests call Clip
 * after each punch they want resolved, and they count each frame as 0.02 s.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The fight scene and the rules of a fight: blocks, energy, the attack queue,
/// knockdowns and the KO.</summary>
public class MatchTests : EngineTestBase
{
    GameObject logic, p1, p2, koText, mini;
    InputScript i1, i2;
    HealthScript h1, h2;

    // Every reference a component holds that is still empty: a fresh object (with the component the
    // field asks for), as the scene holds one for each.
    static void Fill(Component c)
    {
        // A set field also counts as empty when its Unity object tests false, as a destroyed one
        // does; references that are already live stay untouched.
        foreach (var f in c.GetType().GetFields())
            if ((f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)) && !(f.GetValue(c) is UnityEngine.Object o && o))
            {
                var go = new GameObject(f.Name);
                f.SetValue(c, f.FieldType == typeof(GameObject) ? go : go.AddComponent(f.FieldType));
            }
    }

    static GameObject Btn()
    {
        var b = new GameObject("Btn");
        // Image and Button start disabled, so a combo button stays unavailable until a test
        // enables its Image, as the keys test does.
        b.AddComponent<Image>().enabled = false;
        b.AddComponent<Button>().enabled = false;
        return b;
    }

    GameObject Fighter(string name, bool player1)
    {
        var f = new GameObject(name) { tag = player1 ? "Player" : "Enemy" };
        f.SetActive(false);
        var a = f.AddComponent<Animator>();
        a.Play("New State", 1); a.Play("Fight Stance 4", 2); a.Play("NoAttack", 3);
        f.AddComponent<AudioSource>();
        f.AddComponent<Collider>();
        var s = f.AddComponent<InputScript>();
        s.enabled = false;
        s.Player1Bool = player1; s.AIBool = !player1; s.PlayerAnim = a; s.PlayerMovementGO = logic;
        // Twelve damage entries of 10 and an energy list of 10, with multipliers at 1 and
        // DamagePercentage 100. One clean hit takes life from 100 to 90, and one punch leaves the
        // puncher's energy below 91, as asserted below.
        s.AttackDamageList = Enumerable.Repeat(10f, 12).ToList();
        s.AttacEnergykList = new List<int> { 10 };
        s.DamagePercentage = 100; s.AddRageDamageValue = 1; s.AddComboDamage = 1;
        s.ADDHookPerkDamage = 1; s.ADDJabPerkDamage = 1; s.ADDUppercutPerkDamage = 1;
        s.LeftHandCollider = Make(name + "L", typeof(HitDetector));
        s.RightHandCollider = Make(name + "R", typeof(HitDetector));
        s.MainCameraGO = Make("Camera", typeof(CameraScript));
        // Only player 1 gets combo and super punch buttons; Scene hands the same buttons to
        // KeyInputScript.
        if (player1)
        {
            s.ComboBtn1 = Btn(); s.ComboBtn2 = Btn(); s.ComboBtn3 = Btn();
            s.SuperPunchBtn1 = Btn(); s.SuperPunchBtn2 = Btn(); s.SuperPunchBtn3 = Btn();
            s.ComboBarInterval = 5; s.SuperPunchIntervall = 10;
        }
        // The six hit effect fields are set by reflection to objects carrying an Animator before
        // Fill runs, so Fill leaves them as set.
        foreach (var fx in new[] { "LeftHitDrops", "RightHitDrops", "FrontHitDrops", "LeftHitBlood", "RightHitBlood", "FrontHitBlood" })
            typeof(InputScript).GetField(fx).SetValue(s, Make(fx, typeof(Animator)));
        Fill(s);
        var h = f.AddComponent<HealthScript>();
        h.StartLife = 100; h.StartEnergy = 100; h.MaxEnergyPool = 100;
        h.GameLogicGO = logic;
        h.KOBarAll = new GameObject("KOBar");
        h.KOBarAll.SetActive(false);
        f.AddComponent<RandomRage>().enabled = false;
        Fill(f.AddComponent<MotionPlayer>());
        // Named name + "Head" and name + "Body" so that Scene and Clip can Find the opponent's
        // targets by name.
        Make(name + "Head", typeof(Collider));
        Make(name + "Body", typeof(Collider));
        return f;
    }

    /// <summary>The quick fight scene (LastScene 1) as it loads, before its first frame.</summary>
    void Scene(float aiPunchInterval = 100)
    {
        // A fixed seed makes the random choices repeat across runs.
        UnityEngine.Random.InitState(1);
        PlayerPrefs.SetInt("LastScene", 1);
        logic = new GameObject("GameLogic");
        logic.SetActive(false);
        var start = logic.AddComponent<StartScript>();
        var sounds = Make("Sounds", typeof(AudioSource), typeof(Sounds));
        start.SoundGo = start.SoundsGO = sounds;
        sounds.GetComponent<Sounds>().WinSound = new AudioClip { name = "WinSound" };
        p1 = start.Player1 = Fighter("P1", true);
        p2 = start.Player2 = Fighter("P2", false);
        start.RoundTimer = start.GameLogicGO = logic;
        start.StartGameBool = true;
        Fill(start);
        // All four cameras start off; the first test expects the big arena camera to be on after
        // one frame and the main camera after 511.
        foreach (var cam in new[] { start.FirstStartCamBigArena, start.RedCornerStart, start.BlueCornerStart, start.MainCamera }) cam.SetActive(false);
        Fill(logic.AddComponent<SkipScript>());
        Fill(logic.AddComponent<ComboBarsScript>());
        logic.AddComponent<GameSceneADS>();
        var move = logic.AddComponent<PlayerMovement>();
        move.Player1GO = p1; move.Player2GO = p2; move.Player1 = p1.transform; move.Player2 = p2.transform;
        move.Player1Anim = p1.GetComponent<Animator>(); move.Player2Anim = p2.GetComponent<Animator>();
        // The tests expect the walk-in to leave the boxers under 1.375 apart, and a jab to be
        // refused at 1.37 + 0.5.
        move.distance = 1.37f; move.MidPositionGO = Make("Ring", typeof(MidPosition));
        move.enabled = false;
        var keys = logic.AddComponent<KeyInputScript>();
        var touch = logic.AddComponent<TouchScript>();
        keys.Player1GO = touch.Player1GO = p1; keys.Player2GO = touch.Player2GO = p2;
        touch.enabled = false;
        var s1 = p1.GetComponent<InputScript>();
        keys.ComboBtn1 = s1.ComboBtn1; keys.ComboBtn2 = s1.ComboBtn2; keys.ComboBtn3 = s1.ComboBtn3;
        keys.SuperPunchBtn1 = s1.SuperPunchBtn1; keys.SuperPunchBtn2 = s1.SuperPunchBtn2; keys.SuperPunchBtn3 = s1.SuperPunchBtn3;
        keys.SlowMotionGO = logic;
        logic.AddComponent<Slowmotion>();
        Fill(keys);
        var timer = logic.AddComponent<RoundTimer>();
        timer.enabled = false;
        foreach (var c in new Component[] { timer, logic.AddComponent<RoundPoints>(), logic.AddComponent<ReplayScript>() }) Fill(c);
        var ai = p2.AddComponent<AI>();
        ai.InputScriptPlayer2 = p2.GetComponent<InputScript>(); ai.PlayerMovementGO = logic; ai.Player1 = p1;
        // The default of 100 is used by every test except the first, which passes 1 and waits for
        // the AI to throw.
        ai.PunchInterval = ai.StartPunchInterval = aiPunchInterval; ai.StartDamagePercentage = 100;
        ai.enabled = false;

        mini = new GameObject("CornerMiniGame");
        var cm = mini.AddComponent<CornerMiniGame>();
        cm.ProgressBarImg = Make("Bar", typeof(Image)).GetComponent<Image>();
        cm.ProgressBarImg.rectTransform.sizeDelta = new Vector2(10, 100);
        cm.IntervallGet = 10; cm.Interval = 0.5f; cm.HardTime = 1; cm.Player1 = p1;
        Fill(cm);
        koText = new GameObject("KOText");
        koText.SetActive(false);
        koText.AddComponent<AudioSource>();
        var kot = koText.AddComponent<KOText>();
        kot.KOSprites = new Sprite[10];
        kot.GameLogicGO = logic; kot.Player1GO = p1; kot.Player2GO = p2; kot.MiniBarGO = mini; kot.MainCamera = start.MainCamera;
        Fill(kot);
        // Each boxer's two hand detectors point at that boxer and at the other boxer's head and
        // body colliders.
        foreach (var f in new[] { p1, p2 })
        {
            f.GetComponent<HealthScript>().KOTextGO = koText;
            var other = f == p1 ? p2 : p1;
            f.GetComponent<InputScript>().OtherPlayer = other;
            foreach (var hand in new[] { f.GetComponent<InputScript>().LeftHandCollider, f.GetComponent<InputScript>().RightHandCollider })
            {
                var d = hand.GetComponent<HitDetector>();
                d.PlayerGO = f; d.EnemyHeadGO = Find(other.name + "Head"); d.EnemyBodyGO = Find(other.name + "Body");
            }
        }
        p1.GetComponent<HealthScript>().MiniGameGO = mini;
        // The boxers start on opposite sides, mirrored through the origin; the walk-in brings them
        // together.
        p1.transform.position = new Vector3(3.14f, 1, 3.2f);
        p2.transform.position = new Vector3(-3.14f, 1, -3.2f);
        logic.SetActive(true);
        p1.SetActive(true);
        p2.SetActive(true);
        i1 = p1.GetComponent<InputScript>(); i2 = p2.GetComponent<InputScript>();
        h1 = p1.GetComponent<HealthScript>(); h2 = p2.GetComponent<HealthScript>();
    }

    static GameObject Find(string name) => EngineHost.Objects.First(o => o.name == name);

    /// <summary>Scene, intro skipped with the skip button, walk-in and the 2.5 s to control.</summary>
    void Fight()
    {
        Scene();
        // One frame runs first so the intro is under way when SkipIntro is called; then up to 400
        // frames pass for the walk-in and the wait before control.
        Frames(1);
        logic.GetComponent<SkipScript>().SkipIntro();
        for (int n = 0; n < 400 && !i1.enabled; n++) Frames(1);
    }

    /// <summary>The engine's part of the attacker's punch clip: cost, hit direction, the punch, the
    /// hands touching the opponent's head or body, the frame that resolves it, the clip's end.</summary>
    static void Clip(GameObject attacker, bool body = false)
    {
        var other = attacker.GetComponent<InputScript>().OtherPlayer;
        attacker.SendMessage("PunchEnergy");
        attacker.SendMessage("SendAttack");
        attacker.SendMessage("ResetPassivKO", body ? 6 : 2);
        attacker.SendMessage(body ? "BodyPunchFunc" : "HeadPunchFunc", 1);
        var target = Find(other.name + (body ? "Body" : "Head")).GetComponent<Collider>();
        // Both hands report touching the same collider, yet the keys test finds TotalHits 1 after
        // one Clip.
        attacker.GetComponent<InputScript>().LeftHandCollider.SendMessage("OnTriggerEnter", target);
        attacker.GetComponent<InputScript>().RightHandCollider.SendMessage("OnTriggerEnter", target);
        Frames(1);
        attacker.SendMessage("CancleAttack");
    }

    [Fact]
    public void QuickFightIntroWalkInControlAndTheAIsPunches()
    {
        Scene(1);
        var start = logic.GetComponent<StartScript>();
        Frames(1);
        Assert.True(start.FirstStartCamBigArena.activeSelf);
        Frames(510);
        Assert.True(start.MainCamera.activeSelf);
        Assert.False(i1.enabled);
        // met is the loop time at which StopBool first reads true; each loop frame adds 0.02 s, up
        // to 10 s.
        float met = -1, t = 0;
        while (!i1.enabled && t < 10) { Frames(1); t += 0.02f; if (met < 0 && start.StopBool) met = t; }
        // Control must come 2.5 s after StopBool, with up to three frames (0.06 s) of slack.
        Assert.InRange(t - met, 2.5f, 2.56f);
        Assert.True(Vector3.Distance(p1.transform.position, p2.transform.position) < 1.375f);
        Assert.True(p2.GetComponent<AI>().enabled && logic.GetComponent<RoundTimer>().enabled);

        // The AI throws within its punch interval; its clip lands on player 1, who does not block.
        i2.EnemyBlockChance = 0;
        i2.DodgeChance = 0;
        // Waits up to 300 frames (6 s) for the AI to set a nonzero Attack.
        for (int n = 0; n < 300 && p2.GetComponent<Animator>().GetInteger("Attack") == 0; n++) Frames(1);
        Assert.NotEqual(0, p2.GetComponent<Animator>().GetInteger("Attack"));
        // Attack values above 6 are sent as body punches, matching the 11 that a body swipe gives
        // below.
        Clip(p2, p2.GetComponent<Animator>().GetInteger("Attack") > 6);
        Assert.True(h1.life < 100);
        // One punch takes 10 of the AI's 100 energy; 150 frames (3 s) later it must be back at
        // 100.
        Assert.True(h2.energy < 91);
        Frames(150);
        Assert.Equal(100, h2.energy);
    }

    [Fact]
    public void KeysThrowPunchesThatLandOrAreBlockedAndCombosOnlyWhenEarned()
    {
        Fight();
        i1.EnemyBlockChance = 0;
        Input.PressKey(KeyCode.D);
        Frames(1);
        Assert.Equal(1, p1.GetComponent<Animator>().GetInteger("Attack"));
        Clip(p1);
        // Unblocked: 100 - 10 = 90.
        Assert.Equal(90, h2.life);
        Assert.Equal(1, i1.TotalHits);

        Frames(30);
        i1.EnemyBlockChance = 100;
        Input.PressKey(KeyCode.S);
        Frames(1);
        Assert.Equal(5, p1.GetComponent<Animator>().GetInteger("Attack"));
        Clip(p1);
        // Blocked: the second hit takes only 5, half of 10, so 90 - 5 = 85.
        Assert.Equal(85, h2.life);
        Assert.Equal(1, i1.TotalBlocks);

        Frames(30);
        Input.PressKey(KeyCode.Alpha1);
        Frames(1);
        Assert.False(i1.ComboActivBool);
        i1.ComboBtn1.GetComponent<Image>().enabled = true;
        Input.PressKey(KeyCode.Alpha1);
        Frames(1);
        Assert.True(i1.ComboActivBool);
        // Combo1 queues attack 5 then 3.
        Assert.Equal(new[] { 5, 3 }, i1.AttackList);

        // Each press of space switches between normal and quarter speed.
        foreach (float scale in new[] { 0.25f, 1f, 0.25f })
        {
            Input.PressKey(KeyCode.Space);
            Frames(1);
            Assert.Equal(scale, Time.timeScale);
        }
    }

    static Touch T(TouchPhase phase, float x, float y) => new Touch { phase = phase, position = new Vector2(x, y) };

    /// <summary>
    /// One frame per touch, and each frame sees only that touch.
    /// </summary>
    void Touches(params Touch[] frames)
    {
        foreach (var t in frames) { Input.SetTouches(t); Frames(1); }
    }

    [Fact]
    public void TouchesThrowPunchesByGestureAndHalfAndBlockWhileHeld()
    {
        Fight();
        var anim = p1.GetComponent<Animator>();
        // A tap at (600, 600) throws attack 1.
        Touches(T(TouchPhase.Began, 600, 600), T(TouchPhase.Ended, 600, 600));
        Assert.Equal(1, anim.GetInteger("Attack"));
        Clip(p1);
        Assert.Equal(1, i1.TotalHits);

        Frames(30);
        // A rightward swipe from (500, 100) throws 11, a body punch; the upward swipe that follows
        // throws 3.
        Touches(T(TouchPhase.Began, 500, 100), T(TouchPhase.Moved, 600, 110), T(TouchPhase.Ended, 700, 120));
        Assert.Equal(11, anim.GetInteger("Attack"));
        Clip(p1, true);
        Frames(30);
        Touches(T(TouchPhase.Began, 500, 600), T(TouchPhase.Moved, 510, 700), T(TouchPhase.Ended, 510, 800));
        Assert.Equal(3, anim.GetInteger("Attack"));

        // Holding (100, 100) for 30 frames sets the AI's EnemyBlockChance to 100, so player 1
        // blocks its punches, and lifting the finger sets it back to 0.
        Touches(T(TouchPhase.Began, 100, 100));
        for (int n = 0; n < 30; n++) Touches(T(TouchPhase.Stationary, 100, 100));
        Assert.Equal(100, i2.EnemyBlockChance);
        Touches(T(TouchPhase.Ended, 100, 100));
        Assert.Equal(0, i2.EnemyBlockChance);

        // The bell turns the control off under a held finger, lifted in the break.
        Frames(30);
        Touches(T(TouchPhase.Began, 100, 100));
        for (int n = 0; n < 30; n++) Touches(T(TouchPhase.Stationary, 100, 100));
        logic.GetComponent<StartScript>().DisableInputScript();
        // With input off, the lift, the new hold and the second lift all leave the chance at 100
        // until EnableALL clears it.
        Touches(T(TouchPhase.Ended, 100, 100), T(TouchPhase.Began, 100, 100));
        for (int n = 0; n < 30; n++) Touches(T(TouchPhase.Stationary, 100, 100));
        Touches(T(TouchPhase.Ended, 100, 100));
        Assert.Equal(100, i2.EnemyBlockChance);
        logic.GetComponent<StartScript>().EnableALL();
        Assert.Equal(0, i2.EnemyBlockChance);
        Touches(T(TouchPhase.Began, 600, 600), T(TouchPhase.Ended, 600, 600));
        Assert.Equal(4, anim.GetInteger("Attack")); // the right jab
    }

    [Fact]
    public void ABlockTakesReducedDamageAndNeverKnocksOut()
    {
        Fight();
        i1.EnemyBlockChance = 100;
        // DefenseF 50 gives 10 * (0.5 - 50 / 250) = 10 * 0.3 = 3 damage, so life ends at 97.
        i1.DefenseF = 50;
        i1.LeftJab();
        Clip(p1);
        Assert.Equal(100 - 10 * (0.5f - 50 / 250f), h2.life, 3);

        // A blocked hit of 3 on 2 life must leave life at 2 and cause no knockdown.
        h2.life = 2;
        Frames(30);
        i1.RightJab();
        Clip(p1);
        Assert.Equal(2, h2.life);
        Assert.False(h2.KnockDownBool);
        Assert.Equal(2, i1.TotalBlocks);
    }

    [Theory]
    [InlineData(20, 29, false, false)]
    [InlineData(21, 29, true, false)]
    [InlineData(21, 30, true, true)]
    public void PunchesNeedMoreThan20EnergyAndCombosAtLeast30(float punchEnergy, float comboEnergy, bool punch, bool combo)
    {
        Fight();
        // A jab is refused at 20 energy and thrown at 21; Combo1 is refused at 29 and accepted at
        // 30.
        h1.energy = punchEnergy;
        i1.LeftJab();
        Assert.Equal(punch, p1.GetComponent<Animator>().GetInteger("Attack") == 1);
        // Ends the jab and clears CantAttackBool so that Combo1 is tried from a free state.
        i1.CancleAttack();
        i1.CantAttackBool = false;
        h1.energy = comboEnergy;
        i1.Combo1();
        Assert.Equal(combo, i1.ComboActivBool);
    }

    [Fact]
    public void NoPunchWhileTheBoxersStandTooFarApart()
    {
        Fight();
        var direction = (p2.transform.position - p1.transform.position).normalized;
        // Places p2 on the same line, at distance + 0.5 = 1.87 from p1.
        p2.transform.position = p1.transform.position + direction * (logic.GetComponent<PlayerMovement>().distance + 0.5f);
        Frames(1);
        i1.LeftJab();
        Assert.Equal(0, p1.GetComponent<Animator>().GetInteger("Attack"));
    }

    [Fact]
    public void WhileAPunchIsThrownThePlayerQueuesThreeAndTheAITwo()
    {
        Fight();
        i1.LeftJab();
        // While the jab is thrown, five RightHook calls queue only three 5s; the AI's five
        // LeftHook calls queue only two 2s.
        for (int n = 0; n < 5; n++) i1.RightHook();
        Assert.Equal(new[] { 5, 5, 5 }, i1.AttackList);
        i2.CantAttackBool = false;
        i2.LeftJabCounter();
        for (int n = 0; n < 5; n++) i2.LeftHook();
        Assert.Equal(new[] { 2, 2 }, i2.AttackList);

        // At the clip's end the next queued punch is thrown.
        i1.CantAttackBool = false;
        // The queue drops from three entries to two as its first entry is thrown.
        i1.CancleAttack();
        Assert.Equal(5, p1.GetComponent<Animator>().GetInteger("Attack"));
        Assert.Equal(2, i1.AttackList.Count);
    }

    [Fact]
    public void AKnockedDownPlayerIsCountedAndGetsUpThroughTheMiniGame()
    {
        Fight();
        var start = logic.GetComponent<StartScript>();
        // 150 damage on 100 life leaves 0, not -50, and counts player 1's first knockdown of the
        // round.
        h1.GetLife(-150, 4);
        Assert.Equal(0, h1.life);
        Assert.Equal(1, start.KOPlayer1ThisRound);
        Assert.False(i1.enabled || i2.enabled || p2.GetComponent<AI>().enabled || logic.GetComponent<RoundTimer>().enabled);
        Assert.True(koText.activeSelf && koText.GetComponent<KOText>().Player1bool);
        Assert.True(mini.activeSelf && koText.GetComponent<KOText>().KOCamera.activeSelf);
        // After 150 frames (3 s) the count must have reached at least 2.
        Frames(150);
        Assert.True(koText.GetComponent<KOText>().KoCounter >= 2);

        // Up to 12 presses; the mini game must close within them, returning player 1 with 30 life.
        for (int n = 0; n < 12 && mini.activeSelf; n++) mini.GetComponent<CornerMiniGame>().ButtonPushEnergy();
        Assert.False(mini.activeSelf || koText.activeSelf);
        Assert.Equal(30, h1.life, 3);
        Assert.True(i1.enabled && i2.enabled && p2.GetComponent<AI>().enabled);
        // 700 frames (14 s) after getting up, no KO has been sent and no FightWon saved.
        Frames(700);
        Assert.False(h1.SendKoOnce || PlayerPrefs.HasKey("FightWon"));
    }

    [Theory]
    [InlineData(false, 9, 1)]
    [InlineData(true, 11, 0)]
    public void TheCountsEndIsAKOReportedOnce(bool player1Down, int seconds, int fightWon)
    {
        Fight();
        var down = player1Down ? h1 : h2;
        var winner = player1Down ? p2 : p1;
        down.GetLife(-100, 1);
        // For example, 9 * 50 - 60 = 390 frames (7.8 s) without a KO, then 80 more (9.4 s in
        // total) with one.
        Frames(seconds * 50 - 60);
        Assert.False(down.SendKoOnce);
        Frames(80);
        Assert.True(down.SendKoOnce);
        Assert.True(winner.GetComponent<Animator>().GetBool("VictoryBool"));
        // The default -1 shows whether FightWon was written at all: it is 1 when player 2 goes
        // down and 0 when player 1 does.
        Assert.Equal(fightWon, PlayerPrefs.GetInt("FightWon", -1));
        Assert.Equal("WinSound", logic.GetComponent<StartScript>().SoundsGO.GetComponent<AudioSource>().playing.name);
        Assert.True(koText.GetComponent<KOText>().FirstKOCameraGO.activeSelf);

        // Overwriting FightWon with 5 and running 1 s more checks that the result is not written
        // again.
        PlayerPrefs.SetInt("FightWon", 5);
        Frames(50);
        Assert.Equal(5, PlayerPrefs.GetInt("FightWon"));
    }
}
