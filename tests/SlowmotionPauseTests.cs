/*
 * Tests that the slow-motion message toggles the time scale between 0.25 and 1, and that the pause
 * dialog keeps a one-second scaled wait from finishing until the dialog is hidden.
 */
using UnityEngine;
using Xunit;

public class SlowmotionPauseTests : EngineTestBase
{
    [Fact]
    public void SlowMotionTogglesAndPauseDialogHoldsScaledTime()
    {
        var logic = Make("GameLogic", typeof(Slowmotion), typeof(AskBack));
        var border = Make("QuestionBorder");
        border.SetActive(false);
        logic.GetComponent<AskBack>().QuestionBorder = border;

        logic.SendMessage("SlowMotionFunc", 1);
        Assert.Equal(0.25f, Time.timeScale);
        logic.SendMessage("SlowMotionFunc", 1);
        Assert.Equal(1f, Time.timeScale);

        float waited = 0;
        // A second Slowmotion component only hosts the coroutine, since StartCoroutine needs a
        // MonoBehaviour.
        var timer = logic.AddComponent<Slowmotion>();
        timer.StartCoroutine(Wait(() => waited = Time.time));
        logic.GetComponent<AskBack>().QuestionBorderFunction();
        Assert.True(border.activeSelf);
        Frames(100);
        // WaitForSeconds counts scaled time, so a zero here means the open dialog held time still.
        Assert.Equal(0, waited);

        logic.GetComponent<AskBack>().HideQuestionBorderFunc();
        Assert.False(border.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Frames(60);
        Assert.NotEqual(0, waited);
    }

    static System.Collections.IEnumerator Wait(System.Action done)
    {
        yield return new WaitForSeconds(1f);
        done();
    }
}
