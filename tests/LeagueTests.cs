/*
 * Opens the league screen through the engine host's scene loader and checks, from saved
 * preferences, which owned fighter is shown, who the next opponent is and what the standings read.
 * League builds the screen's objects each time the level loads. Open registers League as the
 * loader, requests the level, runs two frames and returns the LeaguePlayer, so each Open reads the
 * same preferences through newly built components. Table joins the standings texts with "|".
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LeagueTests : EngineTestBase
{
    /// <summary>
    /// The beard defaults to 0; only Cid gets 2, which lets the test tell which fighter was copied
    /// into YourFighter.
    /// </summary>
    static GameObject Fighter(string name, int beard = 0)
    {
        var f = new GameObject(name).AddComponent<CareerFighter>();
        f.Name = name; f.Surname = "S"; f.Health = 10; f.BeardInt = beard; f.HairColorString = "black";
        return f.gameObject;
    }

    static Text T() => new GameObject("Text").AddComponent<Text>();

    // The league screen as the scene holds it; LeaguePlayer comes first and starts disabled.
    static void League()
    {
        var go = new GameObject("League");
        go.SetActive(false);
        var lp = go.AddComponent<LeaguePlayer>();
        lp.enabled = false;
        var sp = go.AddComponent<StorePlayers>();
        var ls = go.AddComponent<LeagueScript>();
        var cp = go.AddComponent<CreatePrefabPlayer>();
        var panel = new GameObject("Standings");
        panel.SetActive(false);
        go.AddComponent<ShowGameObject>().ShowGO = new[] { panel };
        // Store names line up with AllStoreCharacters by index. The tests mark a fighter with name
        // + "Store" = 1, and Bob, left unset in the first test, is passed over by the swipe.
        sp.StoreCharacters = new List<string> { "Ann", "Bob", "Cid" };
        sp.AllStoreCharacters = new List<GameObject> { Fighter("Ann"), Fighter("Bob"), Fighter("Cid", 2) };
        lp.PlayerBorder = new GameObject("Border");
        lp.PlayerBorder.AddComponent<RectTransform>();
        lp.Player1GO = new GameObject("P1");
        (lp.Player1NameTxt, lp.Player1TotalStrengthText, lp.Player1CountryTxt, lp.Player1AgeTxt) = (T(), T(), T(), T());
        ls.YourFighter = new GameObject("You");
        ls.YourFighter.AddComponent<CareerFighter>();
        for (int i = 0; i < 2; i++) ls.LeagueFighters.Add(Fighter("L" + i));
        for (int i = 0; i < 3; i++) ls.StandingsTxt.Add(T());
        cp.PLayer1Mesh = new GameObject("Mesh");
        cp.PLayer1Mesh.AddComponent<SkinnedMeshRenderer>();
        cp.Player1Hair = new GameObject[0];
        cp.Player1Beard = Enumerable.Range(0, 3).Select(i => { var b = new GameObject("Beard"); b.AddComponent<Renderer>(); return b; }).ToArray();
        go.SetActive(true);
    }

    // The host loads the league scene (after a fight or from the menu) and runs its first frame.
    static LeaguePlayer Open()
    {
        EngineHost.SceneLoader = _ => League();
        Application.LoadLevel("League");
        Frames(2);
        return EngineHost.Objects.First(o => o.name == "League").GetComponent<LeaguePlayer>();
    }

    static string Table(LeaguePlayer lp) => string.Join("|", lp.GetComponent<LeagueScript>().StandingsTxt.Select(t => t.text));

    [Fact]
    public void LeagueStartsReloadsAndCountsResults()
    {
        PlayerPrefs.SetInt("AnnStore", 1);
        PlayerPrefs.SetInt("CidStore", 1);
        PlayerPrefs.SetInt("LastScene", 1);
        PlayerPrefs.SetInt("FightWon", 0); // a quick fight's, not the league's
        var lp = Open();
        Assert.Equal("Ann S", lp.Player1NameTxt.text);

        // With no "BobStore" entry, one swipe right goes from Ann straight to Cid, whose beard 2
        // then shows in YourFighter.
        lp.SwipeRight();
        Assert.Equal(2, lp.GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().BeardInt);
        lp.LeagueStartedFirstTime();
        Frames(2);
        lp = EngineHost.Objects.First(o => o.name == "League").GetComponent<LeaguePlayer>();
        // One request comes from Open and one from LeagueStartedFirstTime loading the screen
        // again.
        Assert.Equal(new[] { "League", "League" }, EngineHost.LevelsRequested);
        Assert.True(EngineHost.Objects.First(o => o.name == "Standings").activeSelf);
        Assert.Equal("Cid S", lp.Player1NameTxt.text);
        Assert.Equal("L0", PlayerPrefs.GetString("EnemyName"));
        // Starting the league makes the first league fighter the enemy and saves LastScene 15.
        Assert.Equal(15, PlayerPrefs.GetInt("LastScene"));
        Assert.Equal("1. Cid S   0 - 0|2. L0 S   0 - 0|3. L1 S   0 - 0", Table(lp));

        Open(); // the screen again, no fight
        Assert.Equal("L0", PlayerPrefs.GetString("EnemyName"));

        PlayerPrefs.SetInt("FightWon", 1); // the league fight's end
        lp = Open();
        Assert.Equal("L1", PlayerPrefs.GetString("EnemyName"));
        // Each row reads rank, name, then two counts. The win adds 1 to Cid's first count and to
        // L0's second, and L1 becomes the next opponent.
        Assert.Equal("1. Cid S   1 - 0|2. L0 S   0 - 1|3. L1 S   0 - 0", Table(lp));

        PlayerPrefs.SetInt("FightWon", 0);
        lp = Open();
        // After the loss L1 holds 1 - 0 and moves above L0; with both league fighters met,
        // LeageStarted reads 0.
        Assert.Equal("1. Cid S   1 - 1|2. L1 S   1 - 0|3. L0 S   0 - 1", Table(lp));
        Assert.Equal(0, PlayerPrefs.GetInt("LeageStarted"));
    }

    [Theory]
    [InlineData("Champion", 1, "1000 2 1 0 1000 0", "Me ")]
    [InlineData("CareerStage", 79, "1000 2 1 0 1000 0", "Me ")]
    [InlineData("CareerStage", 78, "0 2 1 0 2 0", "Cid S")]
    public void SwipeWrapsThroughOwnFighterOnlyWhenEarned(string key, int value, string seen, string wrappedTo)
    {
        // Champion 1 or CareerStage 79 lets the swipe pass through the player's own fighter, saved
        // as LeaguePlayer 1000 and shown as "Me ". With CareerStage 78 a left swipe from 0 wraps
        // straight to 2.
        foreach (var n in new[] { "Ann", "Bob", "Cid" }) PlayerPrefs.SetInt(n + "Store", 1);
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.SetString("PlayerName", "Me");
        var lp = Open();
        var got = new List<int> { PlayerPrefs.GetInt("LeaguePlayer") };
        // Four swipes left from the starting index, then one right, each saving LeaguePlayer. From
        // Cid or from the own fighter, a right swipe returns to 0.
        for (int i = 0; i < 4; i++) { lp.SwipeLeft(); got.Add(PlayerPrefs.GetInt("LeaguePlayer")); }
        Assert.Equal(wrappedTo, lp.Player1NameTxt.text);
        lp.SwipeRight();
        got.Add(PlayerPrefs.GetInt("LeaguePlayer"));
        Assert.Equal(seen, string.Join(" ", got));
    }
}
