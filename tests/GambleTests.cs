/*
 * Spins the prize wheel once per random seed until each of the six prizes has come up. Each spin
 * must reset the wheel's visuals, raise exactly one win flag, grant nothing while the animator
 * runs at 0.85 or faster, and grant only the picked prize once the wheel stops. Granted reads the
 * saved values each prize writes as strings, so before and after can be compared index by index.
 * Prizes lists the strings a single grant may leave.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GambleTests : EngineTestBase
{
    /// <summary>
    /// Message names sent to the wheel every frame, in the same order as the win flags and Granted.
    /// </summary>
    static readonly string[] Events = { "Figher", "Cloth", "HealthPack", "Perks", "Boosts", "TrainingPoints" };

    // What each prize grants, in the order of Events.
    static string[] Granted() => new[] {
        "" + PlayerPrefs.GetInt("AliStore") + PlayerPrefs.GetInt("JoeStore"),
        "" + PlayerPrefs.GetInt("Cloth2") + PlayerPrefs.GetInt("Cloth3"),
        "" + PlayerPrefs.GetInt("PowerUps"),
        "" + PlayerPrefs.GetFloat("HookPerk") + PlayerPrefs.GetFloat("JabPerk") + PlayerPrefs.GetFloat("UppercutPerk"),
        "" + PlayerPrefs.GetInt("StonePermanentBoost"),
        "" + PlayerPrefs.GetInt("Training") };

    /// <summary>
    /// Accepted result per prize. GetFloat values concatenate as "2" or "0", so "200" means
    /// HookPerk 2 with JabPerk and UppercutPerk at 0, and for fighters "10" means AliStore 1 and
    /// JoeStore 0.
    /// </summary>
    static readonly string[][] Prizes = { new[] { "10", "01" }, new[] { "10", "01" }, new[] { "1" },
        new[] { "200", "020", "002" }, new[] { "5" }, new[] { "5" } };

    [Fact]
    public void WheelSpinsStopsOnPickedPrizeBelow085AndGrantsEachPrizeOnce()
    {
        PlayerPrefs.SetString("Player1Surname", "Stone");
        var gambleGO = new GameObject("Gamble");
        // Both objects stay inactive while components are added and wired, so the components first
        // run only once gambleGO is activated with every reference set.
        gambleGO.SetActive(false);
        var store = gambleGO.AddComponent<StorePlayers>();
        store.StoreCharacters.AddRange(new[] { "Ali", "Joe" });
        store.AllStoreCharacters.AddRange(new[] { new GameObject("Ali"), new GameObject("Joe") });
        store.StorePlayerImages.AddRange(new[] { new Sprite(), new Sprite() });
        var gamble = gambleGO.AddComponent<GambleScript>();
        gamble.StorePlayersGO = gambleGO;
        gamble.AvaibleCloth.AddRange(new[] { "Cloth2", "Cloth3" });

        var wheel = new GameObject("Wheel");
        wheel.SetActive(false);
        var anim = wheel.AddComponent<Animator>();
        var spin = wheel.AddComponent<SpinningGamble>();
        spin.AnimC = anim;
        spin.GambleGO = gambleGO;
        spin.SpinningArrow = new GameObject("Arrow");
        spin.SpinningArrow.SetActive(false);
        spin.FighterReset = new Sprite();
        spin.Fighter1Image = new GameObject("F1").AddComponent<SpriteRenderer>();
        spin.Fighter2Image = new GameObject("F2").AddComponent<SpriteRenderer>();
        var meshes = Enumerable.Range(1, 8).Select(i => new GameObject("Mesh" + i).AddComponent<Renderer>()).ToArray();
        // Sets the public fields ClothMesh1 to ClothMesh8 by reflection to the eight mesh objects.
        for (int i = 0; i < 8; i++) typeof(SpinningGamble).GetField("ClothMesh" + (i + 1)).SetValue(spin, meshes[i].gameObject);
        gamble.SpinningGO = wheel;
        gambleGO.SetActive(true);
        Frames(1);

        var won = new bool[6];
        // Ends only when every entry of won is true; each seed reseeds Random and so may pick a
        // different prize.
        for (int seed = 0; won.Contains(false); seed++)
        {
            // DeleteAll also wipes the surname, so it is set again before each spin.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("Player1Surname", "Stone");
            Random.InitState(seed);
            gamble.SpinBtnPressed();
            Assert.True(wheel.activeSelf && spin.SpinningArrow.activeSelf);
            Assert.Same(spin.FighterReset, spin.Fighter1Image.sprite);
            Assert.All(meshes, m => Assert.Equal("WHITE", m.materials[0].GetTexture("_MainTex").name));
            var flags = new[] { spin.WinFighterBool, spin.WinClothBool, spin.WinHealthBool, spin.WinPerksBool, spin.WinBoostBool, spin.WinTrainingPointsBool };
            Assert.Single(flags, true);
            int prize = System.Array.IndexOf(flags, true);
            var before = Granted();

            // The clip passes every prize each turn; the host fires all six events each frame.
            for (int frames = 0; anim.speed > 0 && frames < 1000; frames++)
            {
                bool slow = anim.speed < 0.85f;
                foreach (var e in Events) wheel.SendMessage(e);
                // Frames at speed 0.85 or more must leave every saved value unchanged; only slower
                // frames may grant.
                if (!slow) Assert.Equal(before, Granted());
                Frames(1, 0.05f);
            }
            // Speed 0 is required, because the loop also stops after 1000 frames.
            Assert.Equal(0, anim.speed);
            var after = Granted();
            for (int i = 0; i < 6; i++)
                if (i == prize) Assert.Contains(after[i], Prizes[i]); else Assert.Equal(before[i], after[i]);
            won[prize] = true;

            // The position of the '1' picks the item: "10" gives 0 (Ali or Cloth2), "01" gives 1
            // (Joe or Cloth3).
            int pick = after[prize].IndexOf('1');
            if (prize == 0)
            {
                Assert.Same(store.AllStoreCharacters[pick], store.AvaibleCharacters.Single());
                Assert.Same(store.StorePlayerImages[pick], spin.Fighter1Image.sprite);
                Assert.Same(store.StorePlayerImages[pick], spin.Fighter2Image.sprite);
            }
            if (prize == 1) Assert.All(meshes, m => Assert.Equal(gamble.AvaibleCloth[pick], m.materials[0].GetTexture("_MainTex").name));
        }
    }
}
