/*
 * Holds the shared builders and readers for the ScreensTests partial class, plus the tests for
 * arenas, career and tournament selection, offline mode, the daily streak and milestone gold. C
 * makes a one-component object, and Wire fills empty public fields. Parts, Off, Tex and Tint build
 * and read back renderers for hair, cloth and textures. Tests set PlayerPrefs, build the
 * component, run one or two frames and then compare texts, active flags, destroyed objects and
 * saved values.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The screens that need only the engine: each scene built as the host loads it.</summary>
public partial class ScreensTests : EngineTestBase, IDisposable
{
    /// <summary>
    /// The screen size is static state, so it is reset to 1280 × 720 before the base Dispose runs.
    /// </summary>
    void IDisposable.Dispose() { Screen.width = 1280; Screen.height = 720; Dispose(); }

    /// <summary>
    /// The object is named after the type unless a name is given.
    /// </summary>
    static T C<T>(string name = null) where T : Component => Make(name ?? typeof(T).Name, typeof(T)).GetComponent<T>();

    /// <summary>The inspector's wiring: each empty public Text, GameObject, clip or string list gets its own.</summary>
    static void Wire(object c)
    {
        // Fields that are already set keep their values. A string array gets 14 entries named
        // after the field plus an index, so selection texts read like PlayerNames13.
        foreach (var f in c.GetType().GetFields().Where(f => f.GetValue(c) == null))
            if (f.FieldType == typeof(Text)) f.SetValue(c, C<Text>(f.Name));
            else if (f.FieldType == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            else if (f.FieldType == typeof(string[])) f.SetValue(c, Enumerable.Range(0, 14).Select(i => f.Name + i).ToArray());
    }

    /// <summary>
    /// Returns the same object after deactivating it, so it fits inside Select.
    /// </summary>
    static GameObject Off(GameObject g) { g.SetActive(false); return g; }
    /// <summary>
    /// Names run from name0 to name followed by n − 1.
    /// </summary>
    static GameObject[] Parts(string name, int n) => Enumerable.Range(0, n).Select(i => Make(name + i, typeof(Renderer))).ToArray();
    static Material Mat(GameObject g, int i) => g.GetComponent<Renderer>().materials[i];
    /// <summary>
    /// Returns null when the material has no texture under that property.
    /// </summary>
    static string Tex(GameObject g, int i, string prop = "_MainTex") => Mat(g, i).GetTexture(prop)?.name;
    static Color Tint(GameObject g) => Mat(g, 0).GetColor("_Color");
    static void MainCamera() => Make("Main Camera", typeof(Camera)).tag = "MainCamera";

    [Theory]
    [InlineData(1, null, 0, "Big", "123", "N")]
    [InlineData(2, "TournamentStage", -1, "Small", "1", "N")]
    [InlineData(2, "TournamentStage", 1, "Medium", "2", "N")]
    [InlineData(2, "TournamentStage", 4, "Big", "3", "N")]
    [InlineData(10, "Arena", 0, "GYM", "12", "G")]
    [InlineData(10, "Arena", 1, "Small", "12", "N")]
    [InlineData(10, "Arena", 2, "Medium", "123", "N")]
    [InlineData(10, "Arena", 3, "Big", "234", "N")]
    [InlineData(10, "Arena", 7, "GYM Small Medium Big", "", "GN")]
    [InlineData(15, null, 0, "Big", "123", "N")]
    [InlineData(16, "PlayOFFStage", 1, "Big", "2", "N")]
    [InlineData(16, "PlayOFFStage", 3, "Big", "3", "N")]
    [InlineData(16, "PlayOFFStage", 5, "Big", "", "N")]
    [InlineData(50, null, 0, "GYM", "0", "N")]
    [InlineData(0, null, 0, "GYM Small Medium Big", "", "N")]
    public void ArenaAndRingFollowTheMode(int scene, string key, int value, string kept, string rings, string sounds)
    {
        // LastScene picks the mode, and the key holds the saved choice within it. kept lists the
        // arenas that survive two frames, rings lists the allowed last digits of the ring texture
        // name, and sounds holds G and N for the gym and normal sound.
        PlayerPrefs.SetInt("LastScene", scene);
        if (key != null) PlayerPrefs.SetInt(key, value);
        var a = C<ArenaScript>();
        Wire(a);
        var arenas = new[] { a.GYMArenaGO, a.SmallArenaGO, a.MediumArenaGO, a.BigArenaGO, a.GymSoundGO, a.NormalSoundGO };
        foreach (var g in arenas) g.SetActive(false);
        a.RingMaterial = new Material();
        Frames(2);
        foreach (var g in arenas.Take(4))
        {
            bool keep = kept.Contains(g.name.Replace("ArenaGO", ""));
            // A destroyed Unity object converts to false, so this checks which arenas were
            // destroyed.
            Assert.Equal(keep, (bool)g);
            // When a single arena is kept, it must also be switched on; rows with several kept
            // arenas skip this check.
            if (keep && !kept.Contains(' ')) Assert.True(g.activeSelf);
        }
        // The challenge ring survives only for scenes 50 and 0.
        Assert.Equal(scene == 50 || scene == 0, (bool)a.ChallangeRingGO);
        Assert.Equal(sounds.Contains('G'), (bool)a.GymSoundGO);
        Assert.Equal(sounds.Contains('N'), (bool)a.NormalSoundGO);
        var ring = a.RingMaterial.mainTexture;
        // An empty rings string means no ring texture is set at all.
        if (rings == "") Assert.Null(ring); else Assert.Contains(ring.name.Last(), rings);
        // The script disables itself once it has run.
        Assert.False(a.enabled);
    }

    /// <summary>
    /// Registers a career fighter with the same stat for all five values; StartCareerFight receives
    /// player1 and its negation.
    /// </summary>
    static void Fighter(string name, string surname, float stat, string cloth, float fat, bool player1)
    {
        var f = C<CareerFighter>(name);
        f.Name = name; f.Surname = surname; f.CountryName = "Land" + name; f.Age = "30";
        f.Health = f.Power = f.Defense = f.Stamina = f.Speed = stat;
        f.ClothName = cloth; f.SkinName = "Skin3"; f.Fat = fat; f.Muscle = 40; f.Slim = 10;
        f.HairInt = 1; f.HairColorString = "blue"; f.BeardInt = 2; f.DefinitionInt = 2;
        f.StartCareerFight(player1, !player1);
    }

    [Theory]
    [InlineData(15, 1000, 20, "Max Power", "80", "400", 2, "Cloth1")]
    [InlineData(16, 1000, 0, "Max Power", "80", "400", 2, "")]
    [InlineData(16, 3, 0, "Rocky Stone", "50", "250", 1, "Cloth4")]
    [InlineData(15, 3, 20, "Rocky Stone", "60", "300", 1, "Cloth4")]
    [InlineData(15, 3, -10, "Rocky Stone", "45", "225", 1, "Cloth4")]
    public void CareerSelectionShowsBothFightersDressed(int scene, int league, int boost, string name, string life, string total, int hair, string cloth)
    {
        // Player 1's numbers trace as follows. League 1000 uses the saved player stats of 80, for
        // a total of 5 × 80 = 400. League 3 uses Rocky's 50 scaled by the permanent boost: 50 ×
        // 1.2 = 60 and 50 × 0.9 = 45. Each total is again five times the life.
        PlayerPrefs.SetInt("LastScene", scene);
        PlayerPrefs.SetInt("LeaguePlayer", league);
        PlayerPrefs.SetInt("StonePermanentBoost", boost);
        foreach (var k in new[] { "Health", "Power", "Defense", "Stamina", "Speed" }) PlayerPrefs.SetFloat("Player" + k, 80);
        PlayerPrefs.SetString("PlayerName", "Max");
        PlayerPrefs.SetString("PlayerSurName", "Power");
        PlayerPrefs.SetInt("HairStyle", 2);
        PlayerPrefs.SetInt("HairColor", 9);
        PlayerPrefs.SetInt("Tattoos", 3);
        Fighter("Rocky", "Stone", 50, "Cloth4", 20, true);
        Fighter("Ivan", "Drago", 70, "Cloth6", 60, false);
        MainCamera();
        var go = Make("Selection", typeof(CareerSelection), typeof(CreatePrefabPlayer));
        var cs = go.GetComponent<CareerSelection>();
        Wire(cs);
        // An empty cloth row means no CPU opponent. Player 1 then falls back to Cloth1, and player
        // 2 shows no name or cloth.
        bool cpu = cs.Player2Bool = cloth != "";
        cs.Player1Pos.transform.position = new Vector3(2, 1, 5);
        var cp = go.GetComponent<CreatePrefabPlayer>();
        cp.PLayer1Mesh = Make("Mesh1", typeof(SkinnedMeshRenderer));
        cp.PLayer2Mesh = Make("Mesh2", typeof(SkinnedMeshRenderer));
        cp.Player1Hair = Parts("H1-", 3); cp.Player2Hair = Parts("H2-", 3);
        cp.Player1Beard = Parts("B1-", 3); cp.Player2Beard = Parts("B2-", 3);
        cp.NormalTextures = Enumerable.Range(0, 4).Select(i => new Texture { name = "Fat" + i }).ToArray();
        Frames(1);

        Assert.Equal((name, life, total), (cs.Player1NameTxt.text, cs.ViewPlayer1Life.text, cs.TotalStrengthPlayer1TxT.text));
        Assert.Equal(new Vector3(2, 1, 5), cs.CurrentPlayer1GO.transform.position);
        Assert.Equal(new Vector3(1.25f, 1.25f, 1.25f), cs.CurrentPlayer1GO.transform.localScale);
        Assert.Equal(cloth == "" ? "Cloth1" : cloth, Tex(cp.PLayer1Mesh, 0));
        // Only the saved player in league 1000 wears the saved tattoo 3; the career fighter shows
        // none.
        Assert.Equal(league == 1000 ? "Tattoo3" : "Tattoo0", Tex(cp.PLayer1Mesh, 1, "_Overlay2"));
        Assert.Equal(league == 1000 ? "BodyNormal1" : "BodyNormal2", Tex(cp.PLayer1Mesh, 1, "_NormalMap"));
        Assert.Equal(new[] { false, false, false }.Select((_, i) => i == hair), cp.Player1Hair.Select(h => h.activeSelf));
        Assert.Equal(Color.blue, Tint(cp.Player1Hair[hair]));

        if (!cpu) { Assert.Equal("", cs.Player2NameTxt.text + Tex(cp.PLayer2Mesh, 0)); return; }
        Assert.Equal(("Ivan Drago", "LandIvan", "Age: 30", "350"), (cs.Player2NameTxt.text, cs.Player2CountryTxt.text, cs.Player2AgeTxt.text, cs.TotalStrengthPlayer2TxT.text));
        // Ivan's stats of 70 give a total of 350, and his Fat of 60 selects Fat3 and sets blend
        // shape 5 to 60.
        Assert.Equal(("Cloth6", "Fat3", "Skin3"), (Tex(cp.PLayer2Mesh, 0), Tex(cp.PLayer2Mesh, 1, "_NormalMap"), Tex(cp.PLayer2Mesh, 1, "_DiffuseBase")));
        Assert.Equal(60, cp.PLayer2Mesh.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(5));
        Assert.True(cp.Player2Beard[2].activeSelf && cp.Player2Hair[1].activeSelf && !cp.Player2Hair[0].activeSelf);
        Assert.Equal(Color.blue, Tint(cp.Player2Beard[2]));
    }

    /// <summary>
    /// The 14 prefabs F0 to F13 match the 14 texts in each string list that Wire creates.
    /// </summary>
    TournamentSelection Selection(int id1 = 0, int id2 = 1)
    {
        MainCamera();
        var ts = C<TournamentSelection>();
        Wire(ts);
        ts.PlayerPrefabs = Enumerable.Range(0, 14).Select(i => Make("F" + i, typeof(Animator))).ToArray();
        ts.Player1Pos.transform.position = new Vector3(2, 1, 5);
        ts.StartPlayer1ID = id1;
        ts.StartPlayer2ID = id2;
        Frames(1);
        return ts;
    }

    /// <summary>
    /// Reads the active flag of each lock object in the order given.
    /// </summary>
    static bool[] Locks(params GameObject[] g) => g.Select(o => o.activeSelf).ToArray();

    [Fact]
    public void PlayerSelectionSwapsBothSidesWithLocksModelsAndPicks()
    {
        var ts = Selection();
        Assert.Equal((0, 1, "TotalStrengthPlayer0"), (PlayerPrefs.GetInt("Player1"), PlayerPrefs.GetInt("Player2"), ts.TotalStrengthPlayer1TxT.text));
        var old = ts.CurrentPlayer1GO;
        // Left from fighter 0 wraps to 13. The old model must be destroyed one frame later, and
        // the clone gets that side's animator controller.
        ts.Player1SwapLeft();
        Frames(1);
        Assert.False(old);
        Assert.Equal(("F13(Clone)", "Player1Selection"), (ts.CurrentPlayer1GO.name, ts.CurrentPlayer1GO.GetComponent<Animator>().runtimeAnimatorController.name));
        Assert.Equal(new Vector3(2, 1, 5), ts.CurrentPlayer1GO.transform.position);
        Assert.Equal(new Vector3(1.25f, 1.25f, 1.25f), ts.CurrentPlayer1GO.transform.localScale);
        Assert.Equal(("PlayerNames13", "Player1Life13", "Age: PlayerAge13", 13), (ts.Player1NameTxt.text, ts.ViewPlayer1Life.text, ts.Player1AgeTxt.text, PlayerPrefs.GetInt("Player1")));
        // With no points, fighter 13 shows the lock symbol and its 50K lock but not the 10K lock.
        Assert.Equal(new[] { true, false, true }, Locks(ts.UnlockSymbolPlayer1, ts.Unlock10KPlayer1, ts.Unlock50KPlayer1));
        ts.Player1SwapRight();
        Assert.Equal((0, "PlayerNames0"), (PlayerPrefs.GetInt("Player1"), ts.Player1NameTxt.text));
        Assert.Equal(new[] { false, false }, Locks(ts.UnlockSymbolPlayer1, ts.Unlock50KPlayer1));

        // Player 2 goes from 1 to 0 to 13. Player 1's F13 clone is already gone, so only one F13
        // clone exists.
        ts.Player2SwapLeft();
        ts.Player2SwapLeft();
        Frames(1);
        Assert.Equal(("F13(Clone)", "Player2Selection"), (ts.CurrentPlayer2GO.name, ts.CurrentPlayer2GO.GetComponent<Animator>().runtimeAnimatorController.name));
        Assert.Single(EngineHost.Objects, o => o.name.StartsWith("F13(Clone)"));
        Assert.Equal(("Player2Life13", "Player2Speed13", 13), (ts.ViewPlayer2Life.text, ts.ViewPlayer2SpeedTxt.text, PlayerPrefs.GetInt("Player2")));
        ts.Player2SwapRight();
        Assert.Equal((0, "PlayerCountrys0"), (PlayerPrefs.GetInt("Player2"), ts.Player2CountryTxt.text));
    }

    [Theory]
    [InlineData(10, 9999, true)]
    [InlineData(10, 10000, false)]
    [InlineData(11, 19999, true)]
    [InlineData(12, 29999.5f, true)]
    [InlineData(12, 30000, false)]
    [InlineData(13, 49999, true)]
    [InlineData(13, 50000, false)]
    [InlineData(9, 0, false)]
    public void FightersTenToThirteenShowTheirLockUnderTheirPoints(int id, float points, bool locked)
    {
        PlayerPrefs.SetFloat("PlayerPoints", points);
        // Each side starts one step beside id and swaps onto it, so both sides end on the same
        // fighter.
        var ts = Selection(id + 1, id - 1);
        ts.Player1SwapLeft();
        ts.Player2SwapRight();
        // Fighters 10, 11, 12 and 13 map to the 10K, 20K, 30K and 50K locks. A fighter stays
        // locked while points are below its price, so 29999.5 still locks fighter 12, and fighter
        // 9 never locks.
        var price = new[] { 10, 11, 12, 13 }.Select(i => i == id && locked).ToArray();
        Assert.Equal(price.Prepend(locked), Locks(ts.UnlockSymbolPlayer1, ts.Unlock10KPlayer1, ts.Unlock20KPlayer1, ts.Unlock30KPlayer1, ts.Unlock50KPlayer1));
        Assert.Equal(price.Prepend(locked), Locks(ts.UnlockSymbolPlayer2, ts.Unlock10KPlayer2, ts.Unlock20KPlayer2, ts.Unlock30KPlayer2, ts.Unlock50KPlayer2));
        Assert.Equal((id, id), (PlayerPrefs.GetInt("Player1"), PlayerPrefs.GetInt("Player2")));
    }

    [Theory]
    [InlineData(0, null)]
    [InlineData(0, NetworkReachability.NotReachable)]
    [InlineData(0, NetworkReachability.ReachableViaCarrierDataNetwork)]
    [InlineData(1, NetworkReachability.NotReachable)]
    public void OfflineButtonsFollowTheNetworkUnlessNoCommercial(int noCommercial, NetworkReachability? net)
    {
        PlayerPrefs.SetInt("NoCommercial", noCommercial);
        EngineHost.Reachability = net;
        // Read after the override, so a null row uses whatever the host reports by default.
        bool offline = Application.internetReachability == NetworkReachability.NotReachable;
        var menu = Off(new GameObject("Menu"));
        var c = menu.AddComponent<CheckOfflineMode>();
        c.ButtonsHide = new[] { new GameObject("Online1"), new GameObject("Online2") };
        c.ButtonsShow = new[] { Off(new GameObject("Offline1")), Off(new GameObject("Offline2")) };
        menu.SetActive(true);
        for (int pass = 0; pass < 2; pass++)
        {
            bool shown = noCommercial == 0 && offline;
            // With NoCommercial 1, the OfflineMode key is never written and the online buttons
            // stay shown.
            Assert.Equal(noCommercial == 0 ? (offline ? 1 : 0) : -1, PlayerPrefs.GetInt("OfflineMode", -1));
            Assert.All(c.ButtonsHide, b => Assert.Equal(!shown, b.activeSelf));
            Assert.All(c.ButtonsShow, b => Assert.Equal(shown, b.activeSelf));
            offline = !offline;
            EngineHost.Reachability = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            // One second after the network flips, the buttons still show the old state; after 0.6
            // seconds more, the next pass expects the new state.
            Frames(1, 1f);
            Assert.Equal(shown, c.ButtonsShow[0].activeSelf);
            Frames(1, 0.6f);
        }
    }

    [Theory]
    [InlineData(null, 0, 1)]
    [InlineData(1, 1, 2)]
    [InlineData(2, 2, 3)]
    [InlineData(1, 2, 2)] // a second launch on a day already counted
    [InlineData(3, 1, 0)]
    [InlineData(1, 4, 0)]
    public void DailyStreakGrowsOnTheNextDayAndResetsOnAGap(int? startedDaysAgo, int count, int expected)
    {
        // Dates are stored as day of year, and each row places the last launch d days back.
        int today = DateTime.Now.DayOfYear;
        if (startedDaysAgo is int d)
        {
            PlayerPrefs.SetInt("FirstTimeOnline", 1);
            PlayerPrefs.SetInt("DateOfBeingOnline", today - d);
            PlayerPrefs.SetInt("DaysOnline", count);
        }
        C<DataMaster>();
        Frames(1);
        Assert.Equal((expected, expected > 0 ? 1 : 0), (PlayerPrefs.GetInt("DaysOnline"), PlayerPrefs.GetInt("FirstTimeOnline")));
        if (expected > 0) return;
        // After a reset, a fresh start records day 1 with today's date.
        EngineHost.Clear();
        C<DataMaster>();
        Frames(1);
        Assert.Equal((1, today), (PlayerPrefs.GetInt("DaysOnline"), PlayerPrefs.GetInt("DateOfBeingOnline")));
    }

    [Theory]
    [InlineData(8, 10)]
    [InlineData(16, 20)]
    [InlineData(24, 35)]
    [InlineData(32, 50)]
    [InlineData(40, 75)]
    [InlineData(48, 100)]
    [InlineData(56, 175)]
    [InlineData(64, 250)]
    [InlineData(72, 500)]
    [InlineData(12, 0)]
    [InlineData(80, 0)]
    public void MilestoneGoldIsPaidOnceAtEachMilestone(int stage, int gold)
    {
        // Stages 8 to 72 in steps of 8 pay the listed gold; stages 12 and 80 pay nothing.
        PlayerPrefs.SetInt("CareerStage", stage);
        PlayerPrefs.SetInt("Gold", 120);
        // Two visits at the same stage: only the first pays the gold, shows the border and shows
        // the amount.
        for (int visit = 0; visit < 2; visit++)
        {
            EngineHost.Clear();
            var c = C<CongratulationStepBorder>();
            Wire(c);
            c.ConGratsBorder.SetActive(false);
            Frames(1);
            bool paid = visit == 0 && gold > 0;
            Assert.Equal((120 + gold, paid, paid ? gold.ToString() : ""), (PlayerPrefs.GetInt("Gold"), c.ConGratsBorder.activeSelf, c.GoldText.text));
        }
    }
}
