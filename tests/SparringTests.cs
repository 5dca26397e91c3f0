using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 14: the sparring drill in the Training scene (scenes in TrainingTests.cs).</summary>
public partial class TrainingTests
{
    /// <summary>The Training scene with the ring's fighters; the user picks sparring and starts it.</summary>
    Sparring SparringScene()
    {
        TrainingScene();
        Fighters(logic);
        var sp = logic.GetComponent<Sparring>();
        sp.RoundTimerText = T("Clock"); sp.GameLogicGO = logic; sp.SpeedTime = 1; sp.Player1GO = p1;
        sp.SoundsGO = Make("Sounds", typeof(AudioSource), typeof(Sounds));
        sp.SparringBorder = Off("Border"); sp.SparringProgress = Btn("SparBar");
        sp.SparringProgress.GetComponent<RectTransform>().sizeDelta = new Vector2(370, 10);
        sp.ShowTrainingResults = Off("SparRes"); sp.ShowTrainingResultsText = T("SparResText");
        sp.ComboBtnGO = Off("Combos"); sp.GesTrainingPointsGO = ges;
        Frames(1);
        ts.StartSparringTraining();
        Assert.True(ts.AskSparringGO.activeSelf);
        ts.StartSparring();
        return sp;
    }

    [Fact]
    public void SparringDrillRunsTheClockToZeroAndAwardsOnePointPerSixHits()
    {
        PlayerPrefs.SetInt("Training", 1);
        var sp = SparringScene();
        Assert.True(logic.GetComponent<TouchScript>().enabled);
        Assert.Equal("0:59", sp.RoundTimerText.text);
        var i1 = p1.GetComponent<InputScript>();
        int landed = 0; bool aiPunched = false;
        for (int s = 0; s < 62; s++)
        {
            // A jab a second as the touch throws it; its clip's event arms the hand, whose contact
            // with the head (HitDetector) sets HeadBool.
            if (s < 20) i1.LeftJab();
            if (p1.GetComponent<Animator>().GetInteger("Attack") != 0)
            {
                p1.SendMessage("HeadPunchFunc", 1); i1.HeadBool = true; landed++;
            }
            Frames(1, 0.1f);
            p1.SendMessage("CancleAttack");
            if (p2.GetComponent<Animator>().GetInteger("Attack") != 0) { aiPunched = true; p2.SendMessage("CancleAttack"); }
            Frames(9, 0.1f);
        }
        Assert.True(aiPunched);
        Assert.True(landed >= 12);
        Assert.Equal(landed, i1.TotalHits);
        Assert.Equal("0:00", sp.RoundTimerText.text);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("x" + landed / 6 + " Abillity Points!", sp.ShowTrainingResultsText.text);
        Assert.Equal(1 + landed / 6, PlayerPrefs.GetInt("Training"));
        Assert.False(logic.GetComponent<TouchScript>().enabled);
        ts.StartSparringTraining();
        Assert.True(ts.AllreadyTrainedGO.activeSelf);
    }

    [Theory]
    [InlineData(10, 6)]  // the full bar (37) ends the drill: 42 / 6 = 7, capped at 6
    [InlineData(234, 0)] // the clock runs out in the same frame: it pays the count it had, the bar nothing more
    public void FullBarCapsAtSixAndTheDrillPaysOnce(int frames, int points)
    {
        var sp = SparringScene();
        Frames(frames, 0.25f);
        p1.GetComponent<InputScript>().TotalHits = 42;
        Frames(1, 0.25f);
        Assert.False(sp.enabled);
        Assert.Equal("x" + points + " Abillity Points!", sp.ShowTrainingResultsText.text);
        Assert.Equal(points, PlayerPrefs.GetInt("Training"));
    }
}
