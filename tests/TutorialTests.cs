/*
 * Drives the tutorial scene with simulated touches and frames, then checks the fighters' animator,
 * the practice clock and the stored points. TutorialScene builds the game-logic object with its
 * control scripts switched off and fills the tutorial's GameObject fields. Gesture plays one touch
 * sequence and folds the animator's block and attack parameters into one code. The first test
 * walks every step to the reward and the handover to touch control and the clock. The second skips
 * straight to the handover and checks that the reward is not paid again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The tutorial (fighters built in TrainingTests.cs).</summary>
public partial class TrainingTests
{
    TutorialScript tu; TouchTutorial tt; RoundPracitceTimer rp;

    /// <summary>The tutorial scene: touch control, practice clock and movement off until the tutorial
    /// turns them on, the prompts hidden, the mash game on the mini-game button (its Start hides it).</summary>
    void TutorialScene()
    {
        logic = Make("GameLogic", typeof(AudioSource), typeof(TutorialScript), typeof(TouchTutorial), typeof(RoundPracitceTimer), typeof(TouchScript), typeof(PlayerMovement));
        tu = logic.GetComponent<TutorialScript>(); tt = logic.GetComponent<TouchTutorial>(); rp = logic.GetComponent<RoundPracitceTimer>();
        // These stay off so that only the tutorial decides when touch control, the clock and
        // movement start.
        tt.enabled = rp.enabled = logic.GetComponent<TouchScript>().enabled = logic.GetComponent<PlayerMovement>().enabled = false;
        Fighters(logic);
        p2.GetComponent<AI>().PracticeBool = true;
        // Reflection gives each public GameObject field an object named after the field, with an
        // Image and a Button. Steps such as Step9 or MiniGameBtn therefore exist without a prefab,
        // and the border and coins are switched back on afterwards.
        foreach (var f in typeof(TutorialScript).GetFields())
            if (f.FieldType == typeof(GameObject)) f.SetValue(tu, Off(f.Name, typeof(Image), typeof(Button)));
        tu.Player1 = p1; tu.TutorialBorderGO.SetActive(true); tu.CoinsGO.SetActive(true);
        rp.RoundTimerText = T("Clock"); rp.Player1GO = p1; rp.Player2GO = p2; rp.AttackBool = rp.BlockBool = true;
        rp.AttackBtnText = T("Attack"); rp.BlockBtnText = T("Block");
        var tm = tu.MiniGameBtn.AddComponent<TutorialMiniGame>();
        tm.ProgressBarImg = Btn("MiniBar").GetComponent<Image>(); tm.ProgressBarImg.rectTransform.sizeDelta = new Vector2(50, 200);
        tm.IntervallGet = 20; tm.Interval = 0.5f; tm.HardTime = 1; tm.GameLogicGO = logic;
        tu.MiniGameBtn.SetActive(true);
        Frames(1);
    }

    /// <summary>
    /// Each call sets a single touch and then advances one frame so the scripts read it; x defaults
    /// to 640.
    /// </summary>
    void Touch(TouchPhase ph, float y, float x = 640) { Input.SetTouches(new Touch { phase = ph, position = new Vector2(x, y) }); Frames(1); }

    /// <summary>A tap, a swipe (s sideways, u up, d down) or a hold on the upper or lower half; gives
    /// the punch thrown, plus 100 for a head and 200 for a body block while held.</summary>
    int Gesture(char g, bool top)
    {
        var a = p1.GetComponent<Animator>();
        // A y of 600 lands on the upper half and 100 on the lower half.
        float y = top ? 600 : 100;
        Touch(TouchPhase.Began, y);
        // Only a hold ('h') sends 30 stationary frames before the release.
        for (int k = 0; g == 'h' && k < 30; k++) Touch(TouchPhase.Stationary, y);
        // Blocks are read before the release because they last only while the touch is held. For
        // example, a hold on the upper half with no punch gives 100.
        int code = (a.GetBool("BlockUp") ? 100 : 0) + (a.GetBool("BlockDown") ? 200 : 0);
        // The release point moves 150 up for 'u', 150 down for 'd', or to x 800 for 's'.
        Touch(TouchPhase.Ended, g == 'u' ? y + 150 : g == 'd' ? y - 150 : y, g == 's' ? 800 : 640);
        code += a.GetInteger("Attack");
        Clip(p1);
        Frames(30);
        return code;
    }

    [Fact]
    public void TutorialGoesThroughTheStepsToTheRewardAndHandsOverToTouchAndTheClock()
    {
        PlayerPrefs.SetFloat("PlayerPoints", 100);
        TutorialScene();
        Assert.False(p2.GetComponent<AI>().enabled);
        Assert.Equal(0, p1.GetComponent<InputScript>().EnemyBlockChance);
        Assert.Equal("Attack OFF", rp.AttackBtnText.text);
        tu.TutorialStart();
        // The first gesture after the start throws no punch; StepCounter must then read 2.
        Assert.Equal(0, Gesture('s', false));
        // Each tuple is the gesture, whether it is on the upper half, and the code expected. For
        // example, ('u', false, 12) means an upward swipe on the lower half must set Attack to 12.
        var steps = new (char, bool, int)[] { ('t', true, 1), ('s', true, 5), ('u', true, 3), ('t', false, 10), ('s', false, 8), ('u', false, 12), ('h', true, 100), ('h', false, 200) };
        for (int n = 0; n < steps.Length; n++)
        {
            Assert.Equal(n + 2, tt.StepCounter);
            Assert.Equal(steps[n].Item3, Gesture(steps[n].Item1, steps[n].Item2));
        }
        Assert.False(p1.GetComponent<Animator>().GetBool("BlockDown"));
        Assert.True(tu.Step9.activeSelf && tu.ComboButton.activeSelf);
        tu.ComboBtnTutorial();
        Assert.Equal(41, p1.GetComponent<Animator>().GetInteger("Attack"));
        for (int k = 0; k < 3; k++) Clip(p1);
        Frames(110);
        tu.SuperPunchBtnTutorial();
        Assert.Equal(30, p1.GetComponent<Animator>().GetInteger("Attack"));
        Clip(p1);
        Frames(60);
        Assert.True(tu.Step11.activeSelf && logic.GetComponent<PlayerMovement>().enabled);
        Gesture('d', true);
        Assert.True(p1.GetComponent<Animator>().GetBool("BigStepBackward"));
        Assert.Equal(1, Gesture('t', false));
        Assert.True(tu.Step14.activeSelf);
        // Step 14 pauses the game.
        Assert.Equal(0, Time.timeScale);
        tu.TutorialStep15();
        Assert.True(tu.RageImg.activeSelf);
        Frames(260);
        Assert.True(tu.Step15.activeSelf && !tu.RageImg.activeSelf);
        tu.TutorialStep17();
        var mini = tu.MiniGameBtn;
        // The button is pushed up to 40 times, two frames apart, until the mini game hides it.
        for (int k = 0; k < 40 && mini.activeSelf; k++) { mini.GetComponent<TutorialMiniGame>().ButtonPushEnergy(); Frames(2); }
        Assert.True(tu.Step18.activeSelf);
        tu.TutorialStep19(); tu.TutorialStep20();
        // The reward raises the points from 100 to 2600.
        Assert.Equal(2600f, PlayerPrefs.GetFloat("PlayerPoints"));
        tu.Continue();
        Assert.Equal(1, Gesture('t', true));
        Frames(130);
        Assert.False(tt.enabled);
        Assert.Equal("0:03", rp.RoundTimerText.text);
        Assert.True(p2.GetComponent<AI>().enabled);
        Assert.Equal("Block ON", rp.BlockBtnText.text);
        Assert.Equal(100, p1.GetComponent<InputScript>().EnemyBlockChance);
    }

    [Fact]
    public void SkipHandsOverAtOnceAndTheRewardIsPaidOnlyTheFirstTime()
    {
        // The stored Tutorial value of 1 is why TutorialStep20 leaves the points at 100 below.
        PlayerPrefs.SetInt("Tutorial", 1); PlayerPrefs.SetFloat("PlayerPoints", 100);
        TutorialScene();
        tu.TutorialSkip();
        Assert.True(p2.GetComponent<InputScript>().enabled);
        Assert.Equal(1, Gesture('t', true));
        Frames(652, 0.1f);
        Assert.Equal("1:05", rp.RoundTimerText.text);
        tu.TutorialStep20();
        Assert.Equal(100f, PlayerPrefs.GetFloat("PlayerPoints"));
        Assert.False(tu.CoinsGO.activeSelf);
    }
}
