/*
 * Builds the ladder fight scene by hand and drives it through knockouts and direct calls to
 * ChallangerWinner, checking which CareerFighter each won stage brings in. Scene wires the
 * fighters, the KO text, the game logic components and both ladders, and fills untouched
 * references with Wire. Tier maps a stage to a tier index. TierList returns that tier's live list
 * from whichever ladder the HardCore preference selects, and Next reads the stage's saved index
 * into it. The lists shrink as opponents are used, so Next must be read before the win that
 * consumes it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LadderTests : EngineTestBase
{
    GameObject logic, p1, p2, ko;
    ChallangeInGame ch;

    // The ladder's fight scene (LastScene 50) as the host loads it. Both ladders hold CareerFighters
    // named ladder + tier + number ("nE0", "hM2"); the one in play has the given tier sizes, the other 5 each.
    void Scene(int hardCore, int[] sizes)
    {
        PlayerPrefs.SetInt("LastScene", 50);
        PlayerPrefs.SetInt("HardCore", hardCore);
        // A fixed seed makes the random choices during setup and fights repeat on every run.
        Random.InitState(7);
        logic = new GameObject("GameLogic");
        // Logic and the fighters stay inactive while being wired; logic is activated only after
        // every component is added, and then one frame runs.
        logic.SetActive(false);
        ko = new GameObject("KOText");
        ko.SetActive(false);
        ko.AddComponent<AudioSource>();
        var kot = ko.AddComponent<KOText>();
        p1 = Fighter("Player1", true);
        p2 = Fighter("Player2", false);
        p1.GetComponent<InputScript>().OtherPlayer = p2;
        p2.GetComponent<InputScript>().OtherPlayer = p1;
        p1.SetActive(true);
        p2.SetActive(true);
        kot.GameLogicGO = logic;
        kot.Player1GO = p1;
        kot.Player2GO = p2;
        kot.KOSprites = new Sprite[10];
        kot.FirstKOCameraGO = new GameObject("FirstCam");
        // Fills KOText's still-null object and image references, including the KOCamera and
        // MainCamera the test checks.
        Wire(kot);
        kot.KOCamera.SetActive(false);
        kot.FirstKOCameraGO.SetActive(false);
        var sound = Make("Sounds", typeof(AudioSource), typeof(Sounds));

        Wire(logic.AddComponent<RoundTimer>());
        var pm = logic.AddComponent<PlayerMovement>();
        pm.Player1Anim = p1.GetComponent<Animator>();
        pm.Player2Anim = p2.GetComponent<Animator>();
        pm.enabled = false;
        logic.AddComponent<TouchScript>();
        Wire(logic.AddComponent<ComboBarsScript>());
        logic.AddComponent<GameSceneADS>();
        logic.AddComponent<ReplayScript>().FirstCamGO = kot.FirstKOCameraGO;
        Wire(logic.AddComponent<SkipScript>());
        var cp = logic.AddComponent<CreatePrefabPlayer>();
        cp.PLayer2Mesh = Make("Player2Mesh", typeof(SkinnedMeshRenderer));
        cp.Player2Hair = cp.Player2Beard = new GameObject[1];
        logic.AddComponent<PlayerSelected>().Player2 = p2;
        logic.AddComponent<StartFightScript>();
        ch = logic.AddComponent<ChallangeInGame>();
        ch.Player1GO = p1;
        ch.Player2GO = p2;
        // Only the ladder for the chosen HardCore value gets the given tier sizes; the other gets
        // 5 fighters per tier.
        ch.StandUpChallangeGO = Ladder("n", false, hardCore == 0 ? sizes : null);
        ch.HardCoreChallangeGO = Ladder("h", true, hardCore == 1 ? sizes : null);
        Wire(ch);
        var ss = logic.AddComponent<StartScript>();
        ss.Player1 = p1;
        ss.Player2 = p2;
        ss.RoundTimer = ss.GameLogicGO = logic;
        ss.SoundGo = ss.SoundsGO = sound;
        ss.StartGameBool = true;
        ss.MainCamera = kot.MainCamera;
        Wire(ss);
        logic.SetActive(true);
        Frames(1);
    }

    GameObject Fighter(string name, bool player1)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        var input = go.AddComponent<InputScript>();
        input.Player1Bool = player1;
        input.PlayerAnim = go.AddComponent<Animator>();
        // Fighter reads the logic field, so Scene must create logic before calling it.
        input.PlayerMovementGO = logic;
        input.DamagePercentage = player1 ? 100 : 80; // the opponent's is replaced by each one's power
        input.AttackDamageList = new List<float> { 100 };
        input.ComboBar = new GameObject("ComboBar").AddComponent<Image>();
        input.SuperPunchBar = new GameObject("SuperPunchBar").AddComponent<Image>();
        input.enabled = false;
        var h = go.AddComponent<HealthScript>();
        h.StartLife = 6500;
        h.GameLogicGO = logic;
        h.KOTextGO = ko;
        Wire(h);
        go.AddComponent<RandomRage>();
        go.AddComponent<MotionPlayer>();
        // The opponent's AI starts disabled; the first test expects the fight's start to have
        // enabled it.
        if (!player1) go.AddComponent<AI>().enabled = false;
        return go;
    }

    // Tier t's fighters: stats 25 * (t + 1), cloth "Cloth" + (t + 1).
    static GameObject Ladder(string name, bool hardCore, int[] sizes)
    {
        var s = new GameObject(name).AddComponent<StandUpChallange>();
        s.HardCoreBool = hardCore;
        var tiers = new List<GameObject>[4];
        for (int t = 0; t < 4; t++)
        {
            tiers[t] = new List<GameObject>();
            for (int k = 0; k < (sizes == null ? 5 : sizes[t]); k++)
            {
                var f = new GameObject(name + "EMHL"[t] + k).AddComponent<CareerFighter>();
                f.Name = f.name;
                // Tier t sets every stat to 25 * (t + 1), so the four tiers get 25, 50, 75 and
                // 100.
                f.Health = f.Power = f.Defense = f.Stamina = f.Speed = 25 * (t + 1);
                f.ClothName = "Cloth" + (t + 1);
                f.SkinName = "Skin1";
                f.HairColorString = "black";
                tiers[t].Add(f.gameObject);
            }
        }
        s.EasyFighters = tiers[0];
        s.MediumFighters = tiers[1];
        s.HardFighters = tiers[2];
        s.LegendaryFighters = tiers[3];
        return s.gameObject;
    }

    // Inspector references to scene objects the test does not look at.
    static void Wire(Component c)
    {
        // Only public fields that are still null are filled. GameObject fields get a new empty
        // object, and fields of a Graphic type get a new object carrying that component.
        foreach (var f in c.GetType().GetFields())
            if (f.GetValue(c) == null && f.FieldType == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
            else if (f.GetValue(c) == null && typeof(Graphic).IsAssignableFrom(f.FieldType)) f.SetValue(c, new GameObject(f.Name).AddComponent(f.FieldType));
    }

    /// <summary>
    /// Stage 1 gives 0, stages 2 to 4 give 1, stages 5 to 7 give 2, and 8 or more give 3.
    /// </summary>
    static int Tier(int stage) => stage < 2 ? 0 : stage < 5 ? 1 : stage < 8 ? 2 : 3;

    List<GameObject> TierList(int stage)
    {
        // The HardCore preference picks the ladder, matching the one Scene gave the custom sizes.
        var s = (PlayerPrefs.GetInt("HardCore") == 1 ? ch.HardCoreChallangeGO : ch.StandUpChallangeGO).GetComponent<StandUpChallange>();
        return new[] { s.EasyFighters, s.MediumFighters, s.HardFighters, s.LegendaryFighters }[Tier(stage)];
    }

    // The opponent the saved index names for the stage.
    string Next(int stage) => TierList(stage)[PlayerPrefs.GetInt("StandUpChallangeStage" + stage)].name;

    // A ladder fight: each bout's opponent knocked out (a head hit as InputScript lands it,
    // KOText's count to its end, HealthScript's KO into ChallangerWinner) brings the next opponent,
    // dressed, with its stats and fresh life, walked in again until the bell: into the third stage.
    [Fact]
    public void KnockoutsTakeTheLadderFightToTheThirdStage()
    {
        Scene(0, new[] { 2, 4, 4, 3 });
        var ss = logic.GetComponent<StartScript>();
        var input = p2.GetComponent<InputScript>();
        var health = p2.GetComponent<HealthScript>();
        var kot = ko.GetComponent<KOText>();
        for (int stage = 1; ; stage++)
        {
            // Waits up to 300 frames for the walk-in to end and the opponent's input to be
            // enabled.
            for (int i = 0; i < 300 && !input.enabled; i++) Frames(1);
            Assert.True(input.enabled && p2.GetComponent<AI>().enabled && p1.GetComponent<InputScript>().enabled);
            Assert.True(Vector3.Distance(p1.transform.position, p2.transform.position) < 1.375f);
            Assert.True(ss.MainCamera.activeSelf && !kot.KOCamera.activeSelf && !kot.FirstKOCameraGO.activeSelf && !ko.activeSelf);
            Assert.Equal(stage.ToString(), ch.StageText.text);
            if (stage == 3) break;

            // Read before the knockout, since the pick that follows the win removes this opponent
            // from its tier list.
            string next = Next(stage);
            // A 7000 hit exceeds the 6500 starting life, so this blow knocks the opponent out.
            health.GetLife(-7000, 4);
            Assert.True(ko.activeSelf && !input.enabled);
            // Allows up to 600 frames for the count, the KO and the stage change.
            for (int i = 0; i < 600 && ch.StageText.text == stage.ToString(); i++) Frames(1);
            // Stats come from the tier of the stage just won. For example, winning stage 2 (tier
            // 1) gives 50: damage 50, dodge 50 and an energy pool of 150.
            float stat = 25 * (Tier(stage) + 1);
            Assert.Equal((stage + 1).ToString(), ch.StageText.text);
            Assert.Equal(next, PlayerPrefs.GetString("EnemyName"));
            Assert.DoesNotContain(TierList(stage), f => f.name == next);
            Assert.Equal("Cloth" + (Tier(stage) + 1), logic.GetComponent<CreatePrefabPlayer>().PLayer2Mesh.GetComponent<Renderer>().materials[0].GetTexture("_MainTex").name);
            Assert.Equal(stat, input.AttackDamageList[0]);
            Assert.Equal(stat, input.DodgeChance);
            Assert.Equal(100 + stat, health.MaxEnergyPool);
            Assert.Equal(6500, health.life);
            Assert.False(health.SendKoOnce || health.KnockDownBool || input.enabled);
        }
    }

    // Stage 1 from the easy tier, 2-4 medium, 5-7 hard, 8-9 legendary, each at its saved index as the
    // tier shrinks (tiers sized to the ladder, so the last index of each must be 0); a tenth win
    // finds no tier left and the last opponent fights on.
    [Theory, InlineData(0), InlineData(1)]
    public void EachStageTakesItsTierUntilTheLadderEnds(int hardCore)
    {
        // Tier sizes 1 + 3 + 3 + 2 give exactly nine opponents for the nine stages.
        Scene(hardCore, new[] { 1, 3, 3, 2 });
        string next = null;
        for (int stage = 1; stage <= 9; stage++)
        {
            next = Next(stage);
            ch.ChallangerWinner(false);
            Assert.Equal(next, PlayerPrefs.GetString("EnemyName"));
        }
        for (int stage = 1; stage <= 9; stage++) Assert.Empty(TierList(stage));

        // The tenth win moves the stage text from 10 to 11, while EnemyName, the opponent's start
        // life and StartGameBool stay as they were.
        ch.ChallangerWinner(false);
        Assert.Equal(next, PlayerPrefs.GetString("EnemyName"));
        Assert.Equal("11", ch.StageText.text);
        Assert.Equal(6500, p2.GetComponent<HealthScript>().StartLife);
        Assert.True(logic.GetComponent<StartScript>().StartGameBool);
    }
}
