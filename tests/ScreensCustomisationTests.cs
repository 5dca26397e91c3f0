/*
 * Checks the customisation screen on one skinned body: page swapping, body sliders, tattoo and
 * cloth choice, hair and beard styles and colours, and turning. Saved PlayerPrefs seed the
 * starting look. Each call must change both the visible objects or textures and the saved value.
 * The second test starts with no saved look and checks wrapping through style zero.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public partial class ScreensTests
{
    [Fact]
    public void CustomisationPagesShapesDressesAndTurnsTheFighter()
    {
        PlayerPrefs.SetFloat("BodyFat", 70);
        PlayerPrefs.SetInt("Normals", 2);
        PlayerPrefs.SetInt("Tattoos", 5);
        PlayerPrefs.SetString("Cloth", "Cloth3");
        PlayerPrefs.SetInt("Cloth2", 1);
        PlayerPrefs.SetInt("Cloth3", 1);
        PlayerPrefs.SetInt("HairStyle", 2);
        PlayerPrefs.SetInt("HairColor", 9);
        MainCamera();
        var body = Make("Body", typeof(SkinnedMeshRenderer));
        var ui = Make("Custom", typeof(CustomSwapping), typeof(CustomBodyMorph), typeof(ClothesTattosCustom), typeof(HairBeardCustom), typeof(TurnPlayerCustom));
        var pages = ui.GetComponent<CustomSwapping>();
        Wire(pages);
        // Pages in swap order. The string built below records the 1-based position of the single
        // active page, or 0 when not exactly one page is active.
        var order = new[] { pages.PlayerInfoGO, pages.BodySkinGO, pages.BodyMorphGO, pages.HairBeardGO, pages.ShortsAndGlovesGO };
        foreach (var p in order.Skip(1)) p.SetActive(false);
        var morph = ui.GetComponent<CustomBodyMorph>();
        var clothes = ui.GetComponent<ClothesTattosCustom>();
        var hair = ui.GetComponent<HairBeardCustom>();
        var turn = ui.GetComponent<TurnPlayerCustom>();
        morph.PlayerMesh = clothes.PlayerMesh = turn.PlayerGO = body;
        clothes.AvaibleCloth.AddRange(new[] { "Cloth1", "Cloth2", "Cloth3" });
        hair.HairsList = Parts("Hair", 4).Select(Off).ToArray();
        hair.BeardList = Parts("Beard", 3).Select(Off).ToArray();
        Frames(1);
        var shapes = body.GetComponent<SkinnedMeshRenderer>();

        var shown = "";
        // From page 1, SwapL wraps to page 5, and six SwapR calls walk 1 to 5 and wrap to 1, which
        // gives 5123451.
        foreach (var swap in new System.Action[] { pages.SwapL, pages.SwapR, pages.SwapR, pages.SwapR, pages.SwapR, pages.SwapR, pages.SwapR })
        {
            swap();
            shown += order.Count(p => p.activeSelf) == 1 ? System.Array.FindIndex(order, p => p.activeSelf) + 1 : 0;
        }
        Assert.Equal("5123451", shown);

        // Blend shape 5 carries the saved BodyFat of 70. The slider takes 0 to 1 and stores a 0 to
        // 100 value, so 0.75 becomes 75 in both places.
        Assert.Equal(70, shapes.GetBlendShapeWeight(5));
        morph.FatSlider(0.75f);
        Assert.Equal((75f, 75f, "BodyNormal4"), (PlayerPrefs.GetFloat("BodyFat"), shapes.GetBlendShapeWeight(5), Tex(body, 1, "_NormalMap")));
        morph.FatSlider(0.5f);
        morph.MuscleSlider(0.25f);
        morph.SlimSlider(1f);
        Assert.Equal((50f, 25f, 100f), (PlayerPrefs.GetFloat("BodyFat"), PlayerPrefs.GetFloat("BodyMuscle"), PlayerPrefs.GetFloat("BodySlim")));
        Assert.Equal((25f, 100f, "BodyNormal2"), (shapes.GetBlendShapeWeight(6), shapes.GetBlendShapeWeight(7), Tex(body, 1, "_NormalMap")));

        Assert.Equal(("Tattoo5", "Cloth3"), (Tex(body, 1, "_Overlay2"), Tex(body, 0)));
        // Only Cloth2 and Cloth3 have their unlock key set, so Cloth1 stays out of the choice
        // list.
        Assert.Equal(new[] { "Cloth2", "Cloth3" }, clothes.ClothList);
        var worn = new List<string>();
        foreach (var swap in new System.Action[] { clothes.TattosSwapRight, clothes.TattosSwapLeft, clothes.TattosSwapLeft, clothes.ClothSwapRight, clothes.ClothSwapRight, clothes.ClothSwapLeft })
        {
            swap();
            worn.Add(Tex(body, 1, "_Overlay2") + Tex(body, 0));
        }
        // Tattoo 5 swapped right wraps to 0, and two left swaps give 5 then 4. The first right
        // cloth swap keeps Cloth3, the second gives Cloth2, and a left swap returns to Cloth3.
        Assert.Equal(new[] { "Tattoo0Cloth3", "Tattoo5Cloth3", "Tattoo4Cloth3", "Tattoo4Cloth3", "Tattoo4Cloth2", "Tattoo4Cloth3" }, worn);
        Assert.Equal((4, "Cloth3"), (PlayerPrefs.GetInt("Tattoos"), PlayerPrefs.GetString("Cloth")));

        // Saved HairStyle 2 shows the third of four hairs, tinted with the colour the test expects
        // for HairColor 9.
        Assert.Equal("0010", Sequence(hair.HairsList.Select(h => h.activeSelf)));
        Assert.Equal(Color.blue, Tint(hair.HairsList[2]));
        hair.HairSwapRight();
        hair.HairColorSwapRight();
        Assert.Equal(("0001", 3, 10), (Sequence(hair.HairsList.Select(h => h.activeSelf)), PlayerPrefs.GetInt("HairStyle"), PlayerPrefs.GetInt("HairColor")));
        Assert.Equal(Color.green, Tint(hair.HairsList[3]));
        // Colour 10 swapped right wraps to 1, and style 3 swapped left returns to 2.
        hair.HairColorSwapRight();
        hair.HairSwapLeft();
        Assert.Equal(("0010", 1), (Sequence(hair.HairsList.Select(h => h.activeSelf)), PlayerPrefs.GetInt("HairColor")));
        Assert.Equal(new Color(1f, 0.9137255f, 0.6627451f), Tint(hair.HairsList[2]));
        // With nothing saved, beard style and colour both swap left by wrapping: the style goes to
        // 2, the last of three, and the colour goes to 10.
        hair.BeardColorSwapLeft();
        hair.BeardSwapLeft();
        Assert.Equal(("001", 2, 10), (Sequence(hair.BeardList.Select(h => h.activeSelf)), PlayerPrefs.GetInt("BeardStyle"), PlayerPrefs.GetInt("BeardColor")));
        Assert.Equal(Color.green, Tint(hair.BeardList[2]));

        Assert.Equal(Vector3.one, body.transform.localScale);
        turn.Rotation(0.25f);
        Assert.Equal(new Vector3(5.631531f, 270, 0), body.transform.eulerAngles);
    }

    /// <summary>
    /// Turns flags into a string of 1s and 0s, so a whole row of objects is compared in one assert.
    /// </summary>
    static string Sequence(IEnumerable<bool> on) => Sequence(on, b => b);
    static string Sequence<T>(IEnumerable<T> items, System.Func<T, bool> on) => string.Concat(items.Select(i => on(i) ? "1" : "0"));

    [Fact]
    public void FreshHairAndBeardStartBareAndWrapThroughStyleZero()
    {
        var hair = C<HairBeardCustom>();
        hair.HairsList = Parts("Hair", 3).Select(Off).ToArray();
        hair.BeardList = Parts("Beard", 3).Select(Off).ToArray();
        Frames(1);
        Assert.Equal("000000", Sequence(hair.HairsList.Concat(hair.BeardList).Select(h => h.activeSelf)));
        hair.HairColorSwapLeft();
        // The colour swapped left from nothing wraps to 10 and is applied to the first hair even
        // while that hair is hidden.
        Assert.Equal((10, Color.green), (PlayerPrefs.GetInt("HairColor"), Tint(hair.HairsList[0])));
        hair.HairSwapLeft();
        hair.BeardSwapRight();
        // Hair style left from 0 wraps to 2, and beard right goes to 1.
        Assert.Equal("001010", Sequence(hair.HairsList.Concat(hair.BeardList).Select(h => h.activeSelf)));
        hair.HairSwapRight();
        hair.BeardSwapRight();
        hair.BeardSwapRight();
        // Hair right from 2 wraps to 0, which now shows the first hair. Two beard right swaps pass
        // 2 and wrap to 0 with no beard shown, and both styles save 0.
        Assert.Equal("100000", Sequence(hair.HairsList.Concat(hair.BeardList).Select(h => h.activeSelf)));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("HairStyle"), PlayerPrefs.GetInt("BeardStyle")));
    }
}
