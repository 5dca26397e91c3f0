/*
 * Covers option and reward widgets: the sound toggle, the Sounds cue methods, the coach and
 * fireworks, the points display with its price locks, and fitting the camera and model to the
 * screen shape. Each test sets PlayerPrefs or the screen size first and builds only the objects
 * the component reads. It then runs a frame or a timed stretch and reads back texts, colours,
 * playing clips and flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class ScreensTests
{
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void SoundButtonStartsFromSoundOnAndTogglesTheSources(int saved)
    {
        // Row 0 leaves SoundON unset, which is expected to act like 1 (sound on); 2 means off.
        if (saved > 0) PlayerPrefs.SetInt("SoundON", saved);
        var b = Make("SoundBtn", typeof(Image), typeof(SoundsOffBtn)).GetComponent<SoundsOffBtn>();
        b.SoundText = C<Text>();
        b.SoundsGO = new[] { Make("Music", typeof(AudioSource)), Make("Crowd", typeof(AudioSource)) };
        Frames(1);
        bool on = saved != 2;
        Assert.All(b.SoundsGO, g => Assert.Equal(on, g.activeSelf));
        for (int click = 0; click < 3; click++, on = !on)
        {
            Assert.Equal((on ? "Sound ON" : "Sound OFF", on ? 1 : 2), (b.SoundText.text, PlayerPrefs.GetInt("SoundON")));
            Assert.Equal(on ? Color.white : Color.red, b.GetComponent<Image>().color);
            // From the first click on, each source's AudioSource is enabled exactly when sound is
            // on, and its object stays active while sound is on.
            if (click > 0) Assert.All(b.SoundsGO, g => Assert.Equal((on, true), (g.GetComponent<AudioSource>().enabled, g.activeSelf || !on)));
            b.SoundONBtnClick();
        }
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    public void SoundCuesPlayTheirClipAndMusicCuesHeedMusicOn(int musicOn)
    {
        // MusicOn 2 mutes only the music cues; 0 lets all nine cues play.
        PlayerPrefs.SetInt("MusicOn", musicOn);
        var s = Make("Sounds", typeof(AudioSource), typeof(Sounds)).GetComponent<Sounds>();
        Wire(s);
        var src = s.GetComponent<AudioSource>();
        var cues = new (Action cue, AudioClip clip, bool music)[]
        {
            (s.BoxingBell, s.BoxingBellSound, false), (s.StartingSoundFunc, s.StartingSound, true),
            (s.EndRoundBoxingBell, s.EndRoundBoxingBellSound, false), (s.MusicBetweenRounds, s.NewRoundSound, true),
            (s.PlayCriticalSound, s.CriticalHitSound, false), (s.BoxLogoSoundPlay, s.BoxLogoSound, true),
            (s.RoundEndsTappingFunc, s.RoundEndsTapping, false), (s.WinSoundFunc, s.WinSound, true),
            (s.CompleteCiritcalSoundFunc, s.CompleteCriticalSound, false),
        };
        foreach (var (cue, clip, music) in cues)
        {
            // Stopped before each cue, so playing shows what that cue started, or null.
            src.Stop();
            cue();
            Assert.Equal(music && musicOn == 2 ? null : clip, src.playing);
        }
    }

    [Fact]
    public void CoachAlternatesClipsAndAnimationsAndFireworksCycleFrames()
    {
        var coach = Make("Coach", typeof(AudioSource), typeof(Animator), typeof(CoachScript)).GetComponent<CoachScript>();
        Wire(coach);
        var said = new List<string>();
        // Yelling and waving each alternate their own clips. The first call of each kind gets its
        // own clip, the second gets Yes, and a third yell repeats the first.
        foreach (Action a in new Action[] { coach.StartYelling, coach.StartYelling, coach.StartWaving, coach.StartWaving, coach.StartYelling })
        {
            a();
            said.Add(coach.GetComponent<AudioSource>().playing.name);
        }
        Assert.Equal(new[] { "ComeOnUCanDoIt", "Yes", "YouGotIT", "Yes", "ComeOnUCanDoIt" }, said);

        for (int i = 0; i < 2; i++)
        {
            // Two runs of 28.2 seconds. The coach is expected in CoachArmShake after the first run
            // and in CoachScream after the second.
            EngineHost.Run(28.2f, 0.25f);
            Assert.True(coach.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(i == 0 ? "CoachArmShake" : "CoachScream"));
        }

        var fw = Make("FireWorks", typeof(AudioSource), typeof(Renderer), typeof(FireWorks)).GetComponent<FireWorks>();
        fw.FireWorksPics = Enumerable.Range(0, 9).Select(i => new Texture { name = "F" + i }).ToArray();
        fw.FireWorksSound = new AudioClip();
        var shown = "";
        for (int i = 0; i < 10; i++)
        {
            // The last character of the texture name shows the frame: it starts at F1 and wraps
            // from F8 to F0.
            Frames(2, 0.125f);
            shown += Tex(fw.gameObject, 0).Last();
        }
        Assert.Equal("1234567801", shown);
        Assert.Equal(fw.FireWorksSound, fw.GetComponent<AudioSource>().playing);
    }

    [Theory]
    [InlineData(249.9f, "249", false, false, false)]
    [InlineData(250f, "250", true, false, false)]
    [InlineData(999.9f, "999", true, false, false)]
    [InlineData(1000f, "1000", true, false, true)]
    [InlineData(2500f, "2500", true, true, true)]
    public void PointsShowTruncatedAndLockGymAndTrainingBelowTheirPrice(float points, string shown, bool gym, bool training, bool fullTraining)
    {
        // Points are truncated, not rounded: 249.9 shows 249, and later 1234.9 shows 1234.
        PlayerPrefs.SetFloat("PlayerPoints", points);
        var coins = C<Text>("Coins").gameObject.AddComponent<CoinsErnedScript>();
        var buttons = new[] { typeof(UnlockGym), typeof(CheckEpexerienceHide), typeof(CheckEpexerienceHide) }
            .Select(t => Make(t.Name, typeof(Button), typeof(Image), t)).ToArray();
        var full = buttons[2].GetComponent<CheckEpexerienceHide>();
        full.FullVersionBool = true;
        full.ExperiencePointsText = C<Text>();
        Frames(1);
        Assert.Equal(shown, coins.GetComponent<Text>().text);
        // The rows fix the thresholds: gym at 250, full-version training at 1000 and training at
        // 2500. A locked button is both disabled and grey.
        Assert.Equal(new[] { gym, training, fullTraining }, buttons.Select(b => b.GetComponent<Button>().enabled));
        Assert.Equal(new[] { gym, training, fullTraining }, buttons.Select(b => b.GetComponent<Image>().color != Color.gray));
        Assert.Equal("Pay 1.000 Experience", full.ExperiencePointsText.text);
        // calcCurrentPoints reads PlayerPoints again, so a later change shows without a new frame.
        PlayerPrefs.SetFloat("PlayerPoints", 1234.9f);
        coins.calcCurrentPoints();
        Assert.Equal("1234", coins.GetComponent<Text>().text);
    }

    [Theory]
    [InlineData(1024, 768, 0, 0.125f, 1, 0.75f, 0.6923f)]
    [InlineData(2560, 1080, 0.125f, 0, 0.75f, 1, 2.45454f)]
    [InlineData(1280, 720, 0, 0, 1, 1, 1)]
    public void ScreenShapeFitsTheCameraAndScalesTheModel(int w, int h, float x, float y, float width, float height, float scale)
    {
        Screen.width = w;
        Screen.height = h;
        var cam = Make("UICamera", typeof(Camera), typeof(AspectUtility)).GetComponent<Camera>();
        MainCamera();
        var turn = C<TurnPlayerCustom>();
        turn.PlayerGO = new GameObject("Player");
        turn.PlayerGO.transform.position = new Vector3(2, 1, 5);
        Frames(1);
        // At 4:3 the camera is letterboxed to y 0.125 and height 0.75. The wide screen is
        // pillarboxed to x 0.125 and width 0.75, and 16:9 fills the view.
        Assert.Equal(new[] { x, y, width, height }, new[] { cam.rect.x, cam.rect.y, cam.rect.width, cam.rect.height }, new Near());
        Assert.Equal(scale, turn.PlayerGO.transform.localScale.x, 3);
        // Position x and y scale with the model, while z stays at 5.
        Assert.Equal(new[] { 2 * scale, scale, 5 }, new[] { turn.PlayerGO.transform.position.x, turn.PlayerGO.transform.position.y, turn.PlayerGO.transform.position.z }, new Near());
    }

    class Near : IEqualityComparer<float>
    {
        public bool Equals(float a, float b) => Math.Abs(a - b) < 1e-3f;
        /// <summary>
        /// Every value hashes to 0, so only Equals, with its 0.001 tolerance, decides.
        /// </summary>
        public int GetHashCode(float f) => 0;
    }
}
