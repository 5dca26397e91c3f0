using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The sparring drill in the Training scene (scenes in TrainingTests.cs).</summary>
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

    /// <summary>The host plays the punch clip f began: cost, counter cue, direction, the punch arming
    /// a hand, the hands touching the other's head or body, a frame, the clip's end.</summary>
    void Clip(GameObject f)
    {
        int c = f.GetComponent<Animator>().GetInteger("Attack");
        if (c == 0) return;
        bool body = c > 6 && c < 13;
        var i = f.GetComponent<InputScript>();
        f.SendMessage("PunchEnergy"); f.SendMessage("SendAttack"); f.SendMessage("ResetPassivKO", body ? 6 : 2);
        f.SendMessage(body ? "BodyPunchFunc" : "HeadPunchFunc", c > 12 || (c - 1) % 6 < 3 ? 1 : 0);
        var target = parts[(f == p1 ? 2 : 0) + (body ? 1 : 0)].GetComponent<Collider>();
        i.LeftHandCollider.SendMessage("OnTriggerEnter", target); i.RightHandCollider.SendMessage("OnTriggerEnter", target);
        Frames(1);
        f.SendMessage("CancleAttack");
    }

    [Fact]
    public void SparringDrillRunsTheClockToZeroAndAwardsOnePointPerSixHits()
    {
        UnityEngine.Random.InitState(1);
        PlayerPrefs.SetInt("Training", 1);
        var sp = SparringScene();
        Assert.True(logic.GetComponent<TouchScript>().enabled);
        Assert.Equal("0:59", sp.RoundTimerText.text);
        var i1 = p1.GetComponent<InputScript>();
        for (int s = 0; s < 62; s++)
        {
            // A tap on the upper half (a jab) a second for 20 s; each punch begun plays its clip.
            if (s < 20) { Touch(TouchPhase.Began, 600); Touch(TouchPhase.Ended, 600); }
            for (int k = 0; k < 10; k++) { Clip(p1); Clip(p2); Frames(1, 0.1f); }
        }
        // Practice: the AI's punches take player 1's life without a knockdown.
        Assert.True(p2.GetComponent<InputScript>().TotalHits > 0 && p1.GetComponent<HealthScript>().life < 100);
        Assert.InRange(i1.TotalHits, 12, 20);
        Assert.Equal("0:00", sp.RoundTimerText.text);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("x" + i1.TotalHits / 6 + " Abillity Points!", sp.ShowTrainingResultsText.text);
        Assert.Equal(1 + i1.TotalHits / 6, PlayerPrefs.GetInt("Training"));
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
