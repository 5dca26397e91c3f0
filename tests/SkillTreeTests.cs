/*
 * Tests the skill tree by building its scene from inactive objects, saving the point total and
 * each skill's level to PlayerPrefs, activating everything and running one frame, then pressing
 * buttons and comparing the saved values with the labels. Load stores the tree, stage and buttons
 * in fields that Check reads, so each test calls Load first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillTreeTests : EngineTestBase
{
    GameObject tree, stage;
    SkillTreeBtn[] btns;

    // The scene: one SkilltreeScript holding the total, a stage label, buttons of 3 points each.
    SkillTreeBtn[] Load(int points, params int[] saved)
    {
        PlayerPrefs.SetInt("SkillPoints", points);
        tree = Off("SkillTree", typeof(Text), typeof(SkilltreeScript));
        tree.GetComponent<SkilltreeScript>().TOtalPointsTxt = tree.GetComponent<Text>();
        stage = Off("Stage", typeof(Text), typeof(SkillTreeStage), typeof(StageScript));
        stage.GetComponent<SkillTreeStage>().MaxCount = 6;
        var borders = new GameObject[saved.Length];
        btns = new SkillTreeBtn[saved.Length];
        for (int i = 0; i < saved.Length; i++)
        {
            PlayerPrefs.SetInt("Skill" + i, saved[i]);
            borders[i] = Off("Border" + i);
            var b = btns[i] = Off("Btn" + i, typeof(Text), typeof(SkillTreeBtn)).GetComponent<SkillTreeBtn>();
            b.MaxSkillPoints = 3; b.SkillName = "Skill" + i; b.SkillTreeTxt = b.GetComponent<Text>();
            // Every button uses the same tree object as both its tree and its total-points target,
            // and all buttons share one borders array.
            b.SkillTreeGO = b.TotalSkillPointsGO = tree; b.ThisSkillTreeSTAGEGO = stage;
            b.InfoBorderGO = borders[i]; b.AllBorderGO = borders;
        }
        tree.SetActive(true); stage.SetActive(true);
        foreach (var b in btns) b.gameObject.SetActive(true);
        // One frame lets the freshly activated components start before the first check.
        Frames(1);
        return btns;
    }

    static GameObject Off(string name, params System.Type[] types)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        foreach (var t in types) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// The first character of each expected label gives the saved level, e.g. "2/3" gives '2' - '0'
    /// = 2, so levels are single digits.
    /// </summary>
    void Check(int points, string stageText, params string[] skills)
    {
        Assert.Equal(points, PlayerPrefs.GetInt("SkillPoints"));
        Assert.Equal("SKILLPOINTS: " + points, tree.GetComponent<Text>().text);
        Assert.Equal(stageText, stage.GetComponent<Text>().text);
        for (int i = 0; i < skills.Length; i++)
        {
            Assert.Equal(skills[i], btns[i].SkillTreeTxt.text);
            Assert.Equal(skills[i][0] - '0', PlayerPrefs.GetInt("Skill" + i));
        }
    }

    [Fact]
    public void SpendsAndRefundsPointsWithStageCountAndTotal()
    {
        var b = Load(2, 1, 0);
        Check(2, "1/6", "1/3", "0/3");
        // The first press on a button leaves points and levels unchanged; a later press on the
        // same button spends one point.
        b[0].SkillBtnPressed();
        Check(2, "1/6", "1/3", "0/3");
        // One spending press on skill 0 and two presses on skill 1 (the first spends nothing) use
        // both points: levels 2 and 1, stage 3.
        b[0].SkillBtnPressed();
        b[1].SkillBtnPressed();
        b[1].SkillBtnPressed();
        Check(0, "3/6", "2/3", "1/3");
        Assert.False(b[0].InfoBorderGO.activeSelf);
        // Resetting skill 0 returns its 2 points: total 2, stage 1.
        b[0].ResetSkillTreeBtn2();
        Check(2, "1/6", "0/3", "1/3");
    }

    // One point is spent; the next press is past the cap or has no point left and refunds the skill.
    [Theory]
    [InlineData(5, 2)]
    [InlineData(1, 0)]
    public void PressPastCapOrWithNoPointsRefundsTheSkill(int points, int saved)
    {
        var b = Load(points, saved);
        b[0].SkillBtnPressed();
        b[0].SkillBtnPressed();
        Check(points - 1, (saved + 1) + "/6", (saved + 1) + "/3");
        b[0].SkillBtnPressed();
        // For (5, 2): after one spend, 4 points and level 3; the capped third press returns 3,
        // giving 7 = 5 + 2. For (1, 0): 0 points, then the refund gives 1.
        Check(points + saved, "0/6", "0/3");
    }
}
