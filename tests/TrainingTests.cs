/*
 * Builds the Training scene by hand and tests the training menu, the punching-bag drill and
 * StartTournament's loading. TrainingScene wires the menu on GameLogic, the bag drill on an
 * inactive UI object and the points display into fields shared with the sparring tests; Fighters
 * adds two practice fighters whose hands aim at each other's head and body colliders. The drill is
 * driven by setting the slider's hit and perfect flags, sending a punch message, clearing the
 * flags and running frames, then reading the prompt text, the results and PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The training menu and the punching-bag drill; the scenes shared with the
/// sparring and tutorial tests (SparringTests.cs, TutorialTests.cs).</summary>
public partial class TrainingTests : EngineTestBase
{
    static Text T(string n) => Make(n, typeof(Text)).GetComponent<Text>();
    /// <summary>
    /// Inactive so that fields can be set before the added components wake.
    /// </summary>
    static GameObject Off(string n, params Type[] c)
    {
        var g = new GameObject(n);
        g.SetActive(false);
        foreach (var t in c) g.AddComponent(t);
        return g;
    }
    static GameObject Btn(string n) => Make(n, typeof(Image), typeof(Button));

    /// <summary>
    /// Filled by TrainingScene and Fighters; the tests read them only after those run.
    /// </summary>
    TrainingScript ts; TraingMiniGame mg; SliderCollider sc; GameObject ges, logic, p1, p2; GameObject[] parts;

    /// <summary>The Training scene: the menu on GameLogic (with the sparring drill), the bag drill on
    /// its UI object, the results with the points panel.</summary>
    void TrainingScene()
    {
        logic = Make("GameLogic", typeof(TrainingScript), typeof(TouchScript), typeof(Sparring), typeof(CreatePrefabPlayer), typeof(StartTraining));
        // Sparring stays off until the sparring drill starts it.
        logic.GetComponent<Sparring>().enabled = false;
        var cp = logic.GetComponent<CreatePrefabPlayer>();
        cp.TrainingBool = true; cp.PLayer1Mesh = Make("Mesh", typeof(SkinnedMeshRenderer));
        cp.Player1Hair = cp.Player1Beard = new GameObject[0];
        ts = logic.GetComponent<TrainingScript>();
        ts.PunchingBagImage = Btn("Bag").GetComponent<Image>(); ts.SparringMatchImage = Btn("Spar").GetComponent<Image>();
        ts.NotEnoughPointsTextGO = Make("Pts", typeof(Text), typeof(CoinsErnedScript));
        ts.InfoNotEnoughPointsBorder = Off("Info"); ts.AllreadyTrainedGO = Off("Done"); ts.EndOfAllTrainingGO = Off("End");
        ts.TrainingResultsGO = Off("Res"); ts.StartTrainingCamGO = Make("Cam"); ts.THisGO = Make("Menu"); ts.UIBorder = Off("UI");
        ts.AskSparringGO = Off("Ask"); ts.MainCameraGO = Off("Main"); ts.StartSparringMatchGO = Off("Ring"); ts.ShowPunchBagPlayersGO = Off("BagBoxers");
        ts.ShowPunchBagUIGO = Off("BagUI", typeof(TraingMiniGame), typeof(AudioSource));
        mg = ts.ShowPunchBagUIGO.GetComponent<TraingMiniGame>();
        mg.TextInfo = T("Prompt"); mg.AttackStrings = new[] { "Jab Left", "Jab Right", "Hook Left", "Hook Right" };
        mg.AttackListInt = new int[20]; mg.Player1GO = Make("BagBoxer", typeof(Animator));
        mg.SliderGameGO = Make("Slider", typeof(Animator), typeof(SliderCollider));
        sc = mg.SliderGameGO.GetComponent<SliderCollider>(); sc.MiniGameGO = ts.ShowPunchBagUIGO;
        mg.ProgressBar = Btn("Bar").GetComponent<Image>(); mg.ProgressBar.rectTransform.sizeDelta = new Vector2(400, 20);
        mg.ProgressText = T("Progress"); mg.ShowTrainingResults = Off("BagRes"); mg.ShowTrainingResultsText = T("BagResText");
        ges = Make("GesTraining", typeof(Text), typeof(TrainingPointsEarned), typeof(NewTrainingPoints));
        ges.GetComponent<TrainingPointsEarned>().TrainingPointsText = ges.GetComponent<Text>();
        ges.GetComponent<NewTrainingPoints>().NewPointsText = T("New");
        mg.GesTrainingPointsGO = ges;
    }

    /// <summary>Two practice fighters as the scene holds them (player 2 with the AI, the hands aimed at
    /// the other's head and body in parts), movement and touch control on <paramref name="pmGO"/>;
    /// their Awake runs once the fields are set.</summary>
    void Fighters(GameObject pmGO)
    {
        p1 = Off("Player1", typeof(Animator), typeof(AudioSource), typeof(HealthScript), typeof(RandomRage), typeof(InputScript));
        p2 = Off("Player2", typeof(Animator), typeof(AudioSource), typeof(HealthScript), typeof(RandomRage), typeof(InputScript), typeof(AI));
        var cam = Make("Cam", typeof(CameraScript));
        parts = new[] { Make("H1", typeof(Collider)), Make("B1", typeof(Collider)), Make("H2", typeof(Collider)), Make("B2", typeof(Collider)) };
        // Each fighter is wired with the other as its opponent.
        foreach (var (g, other) in new[] { (p1, p2), (p2, p1) })
        {
            var a = g.GetComponent<Animator>(); a.Play("New State", 1); a.Play("Fight Stance 4", 2); a.Play("NoAttack", 3);
            g.GetComponent<RandomRage>().enabled = false;
            var h = g.GetComponent<HealthScript>(); h.StartLife = h.StartEnergy = h.MaxEnergyPool = 100; h.KOBarAll = Off("KO"); h.PracticeBool = true;
            var i = g.GetComponent<InputScript>();
            i.Player1Bool = g == p1; i.AIBool = g == p2; i.PlayerAnim = a; i.OtherPlayer = other; i.PlayerMovementGO = pmGO; i.MainCameraGO = cam;
            i.ComboBtn1 = Btn("C1"); i.ComboBtn2 = Btn("C2"); i.ComboBtn3 = Btn("C3"); i.ComboBar = Btn("CB").GetComponent<Image>();
            i.SuperPunchBtn1 = Btn("S1"); i.SuperPunchBtn2 = Btn("S2"); i.SuperPunchBtn3 = Btn("S3");
            i.SuperPunchBar = Btn("SB").GetComponent<Image>(); i.SuperPunchIntervall = 10; i.ComboBarInterval = 5;
            foreach (var hand in new[] { i.LeftHandCollider = Make("LH", typeof(HitDetector)), i.RightHandCollider = Make("RH", typeof(HitDetector)) })
            {
                // Player 1's hands aim at H2 and B2 (o = 2), player 2's at H1 and B1 (o = 0).
                var d = hand.GetComponent<HitDetector>(); int o = g == p1 ? 2 : 0;
                d.PlayerGO = g; d.EnemyHeadGO = parts[o]; d.EnemyBodyGO = parts[o + 1];
            }
            // One inactive object serves all six hit-effect fields.
            i.FrontHitDrops = i.LeftHitDrops = i.RightHitDrops = i.FrontHitBlood = i.LeftHitBlood = i.RightHitBlood = Off("Drops", typeof(Animator));
            // Twelve damage entries of 5 each.
            for (int k = 0; k < 12; k++) i.AttackDamageList.Add(5);
            i.AttacEnergykList.Add(5); i.DamagePercentage = 100; i.AddRageDamageValue = i.AddComboDamage = 1;
            i.ADDHookPerkDamage = i.ADDJabPerkDamage = i.ADDUppercutPerkDamage = 1;
        }
        var ai = p2.GetComponent<AI>(); ai.InputScriptPlayer2 = p2.GetComponent<InputScript>(); ai.PlayerMovementGO = pmGO; ai.Player1 = p1;
        ai.PunchInterval = ai.StartPunchInterval = 2; ai.CounterAttackChance = ai.StartCounterAttackChance = 30; ai.StartDamagePercentage = 100;
        var pm = pmGO.GetComponent<PlayerMovement>() ?? pmGO.AddComponent<PlayerMovement>();
        pm.Player1GO = p1; pm.Player2GO = p2; pm.Player1Anim = p1.GetComponent<Animator>(); pm.Player2Anim = p2.GetComponent<Animator>();
        pm.Player1 = p1.transform; pm.Player2 = p2.transform; pm.MidPositionGO = Make("Mid", typeof(MidPosition)); pm.distance = 1.4f;
        var t = pmGO.GetComponent<TouchScript>(); t.Player1GO = p1; t.Player2GO = p2;
        // Player 2 stands at the movement's distance of 1.4 from player 1.
        p2.transform.position = new Vector3(1.4f, 0, 0);
        p1.SetActive(true); p2.SetActive(true);
    }

    /// <summary>
    /// Same order as AttackStrings, so the index of a prompt is the index of its press.
    /// </summary>
    static readonly string[] Press = { "JabLeftPressed", "JabRightPressed", "HookLeftPressed", "HookRightPressed" };

    [Fact]
    public void MenuPaysLoadsTrainingAndBagDrillRuns19PromptsAwardingOnce()
    {
        PlayerPrefs.SetFloat("PlayerPoints", 3000);
        PlayerPrefs.SetInt("TrainingPunchingBag", 1);
        // The points display expected below, 3, matches Training 5 minus PowerPoints 2, and 4 once
        // Training becomes 6.
        PlayerPrefs.SetInt("Training", 5); PlayerPrefs.SetInt("PowerPoints", 2);
        var btn = Make("TrainingBtn", typeof(Image), typeof(Button), typeof(CheckEpexerienceHide), typeof(LoadLevel));
        var ll = btn.GetComponent<LoadLevel>(); ll.LoadingScreen = Off("Loading"); ll.LoadingCircle = Off("Circle");
        // Only a "Training" request builds the scene; other names load nothing.
        EngineHost.SceneLoader = n => { if (n == "Training") TrainingScene(); };
        Frames(1);
        btn.GetComponent<CheckEpexerienceHide>().Training();
        Assert.True(ll.LoadingScreen.activeSelf);
        // 3000 falling to 500 shows that opening training charged 2500 points.
        Assert.Equal(500f, PlayerPrefs.GetFloat("PlayerPoints"));
        Frames(2);
        Assert.Equal("Training", Application.loadedLevelName);
        Assert.Equal("Cloth1", logic.GetComponent<CreatePrefabPlayer>().PLayer1Mesh.GetComponent<Renderer>().materials[0].GetTexture("_MainTex").name);
        Assert.Equal("3", ges.GetComponent<Text>().text);

        ts.StartPunchTraining();
        Frames(1);
        string[] said = { "Good!", "Perfect!", "Miss", "Wrong Punch!" };
        // The case cycles with i % 4: 0 sets the hit flag (Good), 1 sets both flags (Perfect), 2
        // sets none (Miss), 3 presses the next punch round instead of the prompted one (Wrong
        // Punch).
        for (int i = 0; i < 19; i++)
        {
            int want = mg.AttackListInt[i], k = i % 4;
            Assert.Equal(mg.AttackStrings[want], mg.TextInfo.text);
            if (k < 2) sc.SendTrue();
            if (k == 1) sc.SendPerfektTrue();
            mg.SendMessage(Press[k == 3 ? (want + 1) % 4 : want]);
            Assert.Equal(said[k], mg.TextInfo.text);
            // Both flags are cleared after each press so the next prompt starts with none set.
            sc.SendPerfektFalse(); sc.SendFalse();
            // 55 frames pass before the next prompt is read.
            Frames(55);
        }
        // A press before the results show reads the 20th entry of the list.
        mg.SendMessage(Press[0]);
        // 5 Good (1 each) and 5 Perfect (3 each): 20 / 12 = 1 point.
        Assert.Equal("x1 Abillity Points!", mg.ShowTrainingResultsText.text);
        // The award is checked after a further 100 frames.
        Frames(100);
        Assert.Equal(6, PlayerPrefs.GetInt("Training"));
        Assert.Equal("4", ges.GetComponent<Text>().text);
        Assert.Equal("+1", ges.GetComponent<NewTrainingPoints>().NewPointsText.text);
        ts.StartPunchTraining();
        Assert.True(ts.AllreadyTrainedGO.activeSelf);
    }

    [Fact]
    public void FullBarEndsTheBagDrillEarlyWithThreePoints()
    {
        TrainingScene();
        PlayerPrefs.SetFloat("PlayerPoints", 1);
        Frames(1);
        ts.StartPunchTraining();
        Frames(1);
        // All 14 presses are perfect and match their prompts.
        for (int i = 0; i < 14; i++)
        {
            sc.SendTrue(); sc.SendPerfektTrue();
            mg.SendMessage(Press[mg.AttackListInt[i]]);
            Frames(55);
        }
        // 14 Perfect = 42 of 40: the bar ends the drill at once; 42 / 12 = 3.
        Assert.True(mg.ShowTrainingResults.activeSelf);
        // The drill stopped on the 14th prompt rather than running all of them.
        Assert.Equal(14, mg.StageInt);
        Assert.Equal(3, PlayerPrefs.GetInt("Training"));
    }

    [Fact]
    public void StartTournamentLoadsThroughLoadLevelKeepingItsUnlockCheckAndLastScene()
    {
        var go = Make("Loader", typeof(StartTournament));
        var st = go.GetComponent<StartTournament>();
        st.LoadingScreen = Off("Loading"); st.LoadingCircle = Off("Circle"); st.UnlockPlayer1 = Make("Unlock");
        // Time is stopped first so the later assertion shows the call restoring it.
        Time.timeScale = 0;
        st.LoadLevelFunc("Tournament1");
        Frames(1);
        // While UnlockPlayer1 is active, the call requests no level.
        Assert.Empty(EngineHost.LevelsRequested);
        st.UnlockPlayer1.SetActive(false);
        st.LoadLevelFunc("Tournament1");
        // The time scale is back to 1 at once; the level request comes with the next frame.
        Assert.Equal(1f, Time.timeScale);
        Frames(1);
        Assert.Equal(new[] { "Tournament1" }, EngineHost.LevelsRequested);
        Assert.Equal(2, PlayerPrefs.GetInt("LastScene"));
    }
}
