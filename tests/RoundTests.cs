/*
 * Drives a whole fight scene through its round cycle and checks the clock, the scoring, the ads
 * and the final decision. Fight builds two fighters and an inactive GameLogic object, wires each
 * component by hand and fills the remaining UI fields through Fill. It then activates everything
 * and presses skip on the intro. ToRoundStart and ToRoundEnd poll the RoundTimer's enabled flag,
 * so tests move round by round without timing the breaks. xUnit builds a fresh instance for each
 * test, so fields and log never carry over between tests.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : EngineTestBase
{
    StartScript fight;
    RoundTimer clock;
    RoundPoints points;
    GameObject p1, p2;
    /// <summary>
    /// Receives every engine log line once Fight installs the handler; the ad test counts banner
    /// lines in it.
    /// </summary>
    readonly List<string> log = new List<string>();

    static T Ui<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Plays the inspector's part. Only public fields that are still null and declared by the
    /// component's own class are set, so values assigned before the call survive and inherited
    /// fields stay untouched. A GameObject field gets an object with Image and Button, and a Text
    /// field gets a fresh Text.
    /// </summary>
    static void Fill(object c)
    {
        foreach (var f in c.GetType().GetFields())
            if (f.GetValue(c) == null && f.DeclaringType == c.GetType())
            {
                if (f.FieldType == typeof(GameObject)) f.SetValue(c, Make(f.Name, typeof(Image), typeof(Button)));
                if (f.FieldType == typeof(Text)) f.SetValue(c, Ui<Text>(f.Name));
            }
    }

    /// <summary>
    /// Builds one fighter while it is inactive, so no component starts before its fields are
    /// assigned; Fight activates it later. Health starts at 100 life and 50 of 100 energy, and
    /// player 2 also gets an AI.
    /// </summary>
    static GameObject Fighter(string name, bool player1, GameObject logic)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        var a = go.AddComponent<Animator>();
        a.Play("New State", 1); a.Play("Fight Stance 4", 2); a.Play("NoAttack", 3);
        go.AddComponent<AudioSource>();
        go.AddComponent<RandomRage>();
        go.AddComponent<MotionPlayer>();
        var h = go.AddComponent<HealthScript>();
        h.KOBarAll = new GameObject("KOBar"); h.KOBarAll.SetActive(false);
        h.life = h.StartLife = 100; h.energy = h.StartEnergy = 50; h.MaxEnergyPool = 100;
        var i = go.AddComponent<InputScript>();
        // Fill runs before the hand assignments below, so the explicit values win where both touch
        // a field.
        Fill(i);
        i.Player1Bool = player1; i.AIBool = !player1; i.PlayerAnim = a; i.PlayerMovementGO = logic;
        i.ComboBar = Ui<Image>("ComboBar"); i.SuperPunchBar = Ui<Image>("SuperBar");
        i.SuperPunchIntervall = 10; i.ComboBarInterval = 5; i.DamagePercentage = 100;
        i.LeftHandCollider = Make("L", typeof(HitDetector)); i.RightHandCollider = Make("R", typeof(HitDetector));
        i.MainCameraGO = Make("Cam", typeof(CameraScript));
        // InputScript and AI start disabled. The first theory expects the round start to enable
        // them and the clock's end to disable them again.
        i.enabled = false;
        if (!player1) go.AddComponent<AI>().enabled = false;
        return go;
    }

    /// <summary>The fight scene as loaded for a quick fight; the intro is skipped with its button.</summary>
    void Fight(int rounds, bool skipCorner = false)
    {
        PlayerPrefs.SetInt("LastScene", 1);
        EngineHost.LogHandler = log.Add;
        // GameLogic stays inactive while its components are added and wired, and it is activated
        // last.
        var logic = new GameObject("GameLogic");
        logic.SetActive(false);
        p1 = Fighter("Player1", true, logic);
        p2 = Fighter("Player2", false, logic);
        p1.GetComponent<InputScript>().OtherPlayer = p2;
        p2.GetComponent<InputScript>().OtherPlayer = p1;
        var ai = p2.GetComponent<AI>();
        ai.InputScriptPlayer2 = p2.GetComponent<InputScript>(); ai.PlayerMovementGO = logic; ai.Player1 = p1;
        ai.Player1Anim = p1.GetComponent<Animator>(); ai.Player2Anim = p2.GetComponent<Animator>();
        var pm = logic.AddComponent<PlayerMovement>();
        pm.Player1GO = p1; pm.Player2GO = p2; pm.Player1 = p1.transform; pm.Player2 = p2.transform;
        pm.Player1Anim = p1.GetComponent<Animator>(); pm.Player2Anim = p2.GetComponent<Animator>();
        pm.MidPositionGO = Make("Mid", typeof(MidPosition)); pm.distance = 1.37f; pm.speed = 1;
        pm.enabled = false;
        Fill(logic.AddComponent<ComboBarsScript>());
        logic.AddComponent<TouchScript>().enabled = false;
        logic.AddComponent<GameSceneADS>();
        logic.AddComponent<UnityTestAd1>();
        clock = logic.AddComponent<RoundTimer>();
        Fill(clock);
        clock.SpeedTime = 60; clock.MaxRounds = rounds; clock.enabled = false;
        Fill(points = logic.AddComponent<RoundPoints>());
        Fill(logic.AddComponent<ReplayScript>());
        Fill(logic.AddComponent<SkipScript>());
        fight = logic.AddComponent<StartScript>();
        fight.Player1 = p1; fight.Player2 = p2; fight.GameLogicGO = logic;
        fight.SoundsGO = fight.SoundGo = Make("Sounds", typeof(AudioSource), typeof(Sounds));
        fight.SoundsGO.GetComponent<Sounds>().WinSound = new AudioClip();
        // Fill comes after the hand-set fields, so it only adds the panels and texts that are
        // still null, RoundPointsGO among them.
        Fill(fight);
        // The points panel starts hidden, so the first theory can tell when the break shows it.
        fight.RoundPointsGO.SetActive(false);
        fight.StartGameBool = true; fight.SkipCornerBool = skipCorner;
        p1.transform.position = new Vector3(3, 1, 3); p2.transform.position = new Vector3(-3, 1, -3);
        p1.SetActive(true); p2.SetActive(true); logic.SetActive(true);
        Frames(2);
        logic.GetComponent<SkipScript>().SkipIntro();
    }

    static void Run(float seconds) => EngineHost.Run(seconds, 0.1f);

    /// <summary>Runs until the clock runs, then until it has ended that round.</summary>
    void ToRoundEnd()
    {
        // Waits for the clock to run first, so a call made during a break covers the next round
        // instead of returning at once.
        ToRoundStart();
        int round = clock.RoundsInt;
        // Polls for at most 100 × 0.1 = 10 seconds until the clock disables itself.
        for (int n = 0; n < 100 && clock.enabled; n++) Run(0.1f);
        // The round number must not change when the clock stops; it only advances during the
        // following break.
        Assert.Equal(round, clock.RoundsInt);
    }

    void ToRoundStart()
    {
        // Gives up after 600 × 0.1 = 60 seconds, so callers fail on their own asserts instead of
        // hanging.
        for (int n = 0; n < 600 && !clock.enabled; n++) Run(0.1f);
    }

    [Theory]
    [InlineData(false, 50f, 55f)]
    [InlineData(true, 92f, 100f)]
    public void ClockEndsTheRoundAndTheBreakStartsTheNext(bool skipCorner, float energy, float grown)
    {
        Fight(3, skipCorner);
        var input = p1.GetComponent<InputScript>();
        // Set on the AI fighter after Fight, so growth is measured from this value. The row with
        // 50 expects 55, and the row with 92 expects 100, which is the MaxEnergyPool set in
        // Fighter.
        p2.GetComponent<HealthScript>().StartEnergy = energy;
        ToRoundStart();
        Run(1);
        Assert.True(clock.enabled && input.enabled);
        Assert.Equal("1", clock.RoundsText.text);
        Assert.StartsWith("2:", clock.RoundTimerText.text);
        ToRoundEnd();
        Assert.Equal("0:00", clock.RoundTimerText.text);
        Assert.False(input.enabled || p2.GetComponent<AI>().enabled);
        Run(3);
        Assert.Equal("3:00", clock.RoundTimerText.text);
        Assert.Equal(2, clock.RoundsInt);
        Assert.Equal(grown, p2.GetComponent<HealthScript>().StartEnergy, 3);
        Assert.True(p1.GetComponent<Animator>().GetBool("SittingBool"));
        bool panel = false;
        // Polls up to 30 seconds for the next round and records whether the panel was active at
        // any step. Without skipCorner the panel must appear; with it, the panel must never
        // appear.
        for (int n = 0; n < 300 && !clock.enabled; n++) { Run(0.1f); panel |= fight.RoundPointsGO.activeSelf; }
        Assert.Equal(!skipCorner, panel);
        Assert.True(clock.enabled && input.enabled && p2.GetComponent<AI>().enabled);
        Assert.True(fight.MainCamera.activeSelf);
        Assert.False(p1.GetComponent<Animator>().GetBool("SittingBool"));
    }

    [Theory]
    [InlineData(5, 3, 0, 0, "10", "9")]
    [InlineData(3, 5, 1, 0, "8", "10")]
    [InlineData(4, 4, 0, 2, "10", "7")]
    [InlineData(5, 3, 1, 0, "9", "9")]
    public void RoundScoredTenNineWithAPointOffPerKnockdown(int hits1, int hits2, int down1, int down2, string pts1, string pts2)
    {
        Fight(12);
        // Rows traced: 5 to 3 hits gives 10 to 9. With 3 to 5 hits and one knockdown of player 1,
        // the score is 9 − 1 = 8 to 10. Equal hits give 10 to player 1, and two knockdowns leave
        // player 2 with 9 − 2 = 7. With 5 to 3 hits and one knockdown of the winner, the score is
        // 10 − 1 = 9 to 9.
        p1.GetComponent<InputScript>().RoundHits = hits1;
        p2.GetComponent<InputScript>().RoundHits = hits2;
        fight.KOPlayer1ThisRound = down1;
        fight.KOPlayer2ThisRound = down2;
        ToRoundEnd();
        Assert.Equal(pts1, points.RoundPointsPlayer1Text.text);
        Assert.Equal(pts2, points.RoundPointsPlayer2Text.text);
        // The second round runs without these values being set again and must score 10 to 9, so
        // hits and knockdowns do not carry over and the totals add that round's points.
        ToRoundEnd();
        Assert.Equal("10", points.RoundPointsPlayer1Text.text);
        Assert.Equal((int.Parse(pts1) + 10).ToString(), points.TotalPointsPlayer1Text.text);
        Assert.Equal((int.Parse(pts2) + 9).ToString(), points.TotalPointsPlayer2Text.text);
    }

    [Fact]
    public void VideoAdAskedInTheBreaksOfRounds3_5_8_11()
    {
        var asked = new List<int>();
        Fight(12);
        // Installed after Fight, so each ad request records the round number current at the moment
        // it is logged, while the shared log still gets every line.
        EngineHost.LogHandler = s => { log.Add(s); if (s == "Ad: short video requested") asked.Add(clock.RoundsInt); };
        // Each ToRoundEnd first waits for the next round to start, so the loop plays exactly the
        // 12 rounds.
        for (int r = 1; r <= 12; r++) ToRoundEnd();
        Run(5);
        Assert.Equal(new[] { 3, 5, 8, 11 }, asked);
        Assert.Equal(12, log.FindAll(s => s == "Ad: banner shown").Count);
        Assert.Equal(12, log.FindAll(s => s == "Ad: banner hidden").Count);
    }

    [Theory]
    [InlineData(5, 3, 0, 1)]
    [InlineData(3, 5, 0, 0)]
    [InlineData(5, 3, 1, 1)]
    [InlineData(5, 3, 2, 0)]
    public void MatchDecidedOnPointsAfterTheLastRound(int hits1, int hits2, int down1, int won)
    {
        // Totals over two rounds decide the match. With 5 to 3 hits player 1 wins 20 to 18, and
        // with 3 to 5 hits player 1 loses. One knockdown per round gives 18 to 18, which the row
        // expects player 1 to win. Two knockdowns per round give 16 to 18, a loss. FightWon is 1
        // when player 1 wins and 0 otherwise.
        Fight(2);
        for (int r = 0; r < 2; r++)
        {
            Run(3);
            p1.GetComponent<InputScript>().RoundHits = hits1;
            p2.GetComponent<InputScript>().RoundHits = hits2;
            fight.KOPlayer1ThisRound = down1;
            ToRoundEnd();
        }
        Assert.Equal(won, PlayerPrefs.GetInt("FightWon", -1));
        var winner = won == 1 ? p1 : p2;
        Assert.True(winner.GetComponent<Animator>().GetBool("VictoryBool"));
        Assert.False((won == 1 ? p2 : p1).GetComponent<Animator>().GetBool("VictoryBool"));
        Assert.Same(fight.SoundsGO.GetComponent<Sounds>().WinSound, fight.SoundsGO.GetComponent<AudioSource>().playing);
        // A minute later no third round has started, all control stays off and the winner keeps
        // the victory pose.
        Run(60);
        Assert.Equal(2, clock.RoundsInt);
        Assert.False(clock.enabled || p1.GetComponent<InputScript>().enabled || p2.GetComponent<AI>().enabled);
        Assert.True(winner.GetComponent<Animator>().GetBool("VictoryBool"));
    }
}
