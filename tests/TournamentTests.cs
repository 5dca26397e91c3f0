/*
 * Tests the tournament screen, rebuilt by the engine host's scene loader: loading "Tournaments"
 * builds four tiers of four named fighters each, a chooser, a draw reshuffler and a loader, while
 * loading "Fight" saves a won fight and loads the screen again. A test clicks a tier, runs frames,
 * then reads the chosen tier, stage and enemy name from PlayerPrefs and the requested levels from
 * the host.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TournamentTests : EngineTestBase
{
    /// <summary>
    /// Created inactive so the scene's fields can be set before its components wake.
    /// </summary>
    static GameObject Off(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    // The tournament screen as the scene holds it: the chooser, one object a tier with its
    // Tournament disabled, the draw reshuffler and the fight loader.
    static void Scene()
    {
        var tiers = new GameObject[4];
        for (int t = 0; t < 4; t++)
        {
            tiers[t] = Off("Tier" + t);
            var tour = tiers[t].AddComponent<Tournament>();
            tour.enabled = false;
            for (int i = 0; i < 4; i++)
            {
                var f = new GameObject("T" + t + i).AddComponent<CareerFighter>();
                f.Name = f.name;
                tour.TournamentFighters.Add(f.gameObject);
                tour.DrawTxt.Add(new GameObject("Text").AddComponent<Text>());
            }
        }
        var chooser = Off("Chooser");
        var ct = chooser.AddComponent<ChooseTournament>();
        ct.NotStrongEnoughGO = Off("NotStrongEnough");
        ct.StorePlayersGO = new GameObject("Store");
        ct.StorePlayersGO.AddComponent<StorePlayers>();
        (ct.EasyGO, ct.MediumGO, ct.HardGO, ct.LegendaryGO) = (tiers[0], tiers[1], tiers[2], tiers[3]);
        var which = Off("Which").AddComponent<WhichTournementChoose>();
        (which.EasyTournament, which.MediumTournament, which.HardTournament, which.LegendaryTournament) = (tiers[0], tiers[1], tiers[2], tiers[3]);
        var start = Off("Start").AddComponent<StartTournament>();
        (start.LoadingScreen, start.LoadingCircle, start.UnlockPlayer1) = (Off("Loading"), Off("Circle"), Off("Unlock"));
        // Nothing is activated until every field is wired, tiers first.
        foreach (var go in tiers.Append(chooser).Append(which.gameObject).Append(start.gameObject)) go.SetActive(true);
    }

    /// <summary>
    /// Takes the first host object with the name, so a missing name throws.
    /// </summary>
    static T Find<T>(string name) => EngineHost.Objects.First(o => o.name == name).GetComponent<T>();

    static void Open()
    {
        // A "Fight" request saves a win and requests "Tournaments" again, so one fight adds two
        // entries to the host's requested levels.
        EngineHost.SceneLoader = n =>
        {
            if (n != "Fight") Scene();
            else { PlayerPrefs.SetInt("FightWon", 1); Application.LoadLevel("Tournaments"); } // won at the end
        };
        Application.LoadLevel("Tournaments");
        Frames(3);
    }

    /// <summary>
    /// Trimmed text of one draw slot of the tier.
    /// </summary>
    static string Opponent(int tier, int place) => Find<Tournament>("Tier" + tier).DrawTxt[place].text.Trim();

    [Theory]
    [InlineData("EasyTournament", 0)]
    [InlineData("MediumTournament", 1)]
    [InlineData("HardTournament", 2)]
    [InlineData("LegendaryTournament", 3)]
    public void TierStartsAdvancesOnWonFightsAndEnds(string click, int tier)
    {
        Open();
        Find<ChooseTournament>("Chooser").SendMessage(click);
        Frames(1);
        Assert.Equal(tier, PlayerPrefs.GetInt("TournamentChoose"));
        Assert.Equal(1, PlayerPrefs.GetInt("TournamentStage"));
        Assert.Equal(Opponent(tier, 0), PlayerPrefs.GetString("EnemyName"));
        // Medium and legendary show the warning panel for its 8 s while the chooser stays hidden.
        var warning = EngineHost.Objects.First(o => o.name == "NotStrongEnough");
        // Only tiers 1 and 3, medium and legendary, leave the warning visible.
        Assert.Equal(tier % 2 == 1, warning.activeSelf);
        Frames(450);
        Assert.False(warning.activeSelf || Find<ChooseTournament>("Chooser").gameObject.activeSelf);

        // Each won fight moves the stage on, 2 then 3; the third win sets it to 0 and the loop
        // stops.
        foreach (int stage in new[] { 2, 3, 0 })
        {
            Find<StartTournament>("Start").LoadLevelFunc("Fight");
            Frames(4);
            Assert.Equal(2, PlayerPrefs.GetInt("LastScene"));
            Assert.Equal(stage, PlayerPrefs.GetInt("TournamentStage"));
            Assert.False(Find<WhichTournementChoose>("Which").gameObject.activeSelf);
            if (stage == 0) break;
            // The opponent after reaching stage s sits in draw slot s - 1, e.g. stage 2 reads slot
            // 1.
            Assert.Equal(Opponent(tier, stage - 1), PlayerPrefs.GetString("EnemyName"));
            Open(); // the screen again, no fight
            Assert.Equal(stage, PlayerPrefs.GetInt("TournamentStage"));
        }
        Assert.False(Find<Tournament>("Tier" + tier).enabled);
        Assert.Equal(new[] { "Tournaments", "Fight", "Tournaments", "Tournaments" }, EngineHost.LevelsRequested.Take(4));
    }

    [Theory]
    [InlineData(2, 0, 0, "")]     // lost: the tournament ends
    [InlineData(15, 1, 2, "T12")] // a league fight's result is not the tournament's
    [InlineData(2, -1, 2, "T12")] // no result saved
    public void ResultMovesStage(int lastScene, int fightWon, int stage, string opponent)
    {
        // With draw "3,2,1,0" at stage 2, slot 1 names fighter 2 of tier 1, T12, the enemy the
        // kept-stage cases expect.
        PlayerPrefs.SetInt("TournamentStage", 2);
        PlayerPrefs.SetInt("TournamentChoose", 1);
        PlayerPrefs.SetString("TournamentDraw", "3,2,1,0");
        PlayerPrefs.SetInt("LastScene", lastScene);
        // -1 leaves FightWon unset.
        if (fightWon >= 0) PlayerPrefs.SetInt("FightWon", fightWon);
        Open();
        Assert.Equal(stage, PlayerPrefs.GetInt("TournamentStage"));
        Assert.Equal(opponent, PlayerPrefs.GetString("EnemyName"));
    }
}
