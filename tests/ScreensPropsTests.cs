/*
 * Checks scene props that run on their own: skipping the fight intro, the ring-edge trigger that
 * halts a fighter, and stage scripts for a timed punch, look-at, a spotlight and time-scale
 * logging. Each test wires only what the component reads and uses Wire for the rest. It drives
 * triggers with SendMessage or timed runs, then reads flags, positions and log lines.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public partial class ScreensTests
{
    [Fact]
    public void SkipEndsTheIntroAndStartsTheWalkIn()
    {
        PlayerPrefs.SetInt("LastScene", 1);
        var logic = Make("GameLogic", typeof(StartScript), typeof(PlayerMovement), typeof(SkipScript));
        var st = logic.GetComponent<StartScript>();
        var pm = logic.GetComponent<PlayerMovement>();
        pm.enabled = false;
        // RandomRage starts disabled, so the skip itself must enable it for player 2.
        GameObject Fighter(string n)
        {
            var p = Make(n, typeof(Animator), typeof(InputScript), typeof(RandomRage));
            p.GetComponent<InputScript>().enabled = p.GetComponent<RandomRage>().enabled = false;
            return p;
        }
        st.Player1 = Fighter("Player1");
        st.Player2 = Fighter("Player2");
        st.SoundsGO = Make("Sounds", typeof(AudioSource), typeof(Sounds));
        Wire(st);
        var intro = new[] { st.FirstStartCamBigArena, st.FirstStartCamSmallArena, st.FirstStartCamMediumArena, st.RedCornerStart, st.BlueCornerStart, st.MainCamera };
        foreach (var g in intro) g.SetActive(false);
        pm.Player1Anim = st.Player1.GetComponent<Animator>();
        pm.Player2Anim = st.Player2.GetComponent<Animator>();
        var skip = logic.GetComponent<SkipScript>();
        (skip.StartCam, skip.StartCamSmalArena, skip.CornerRedStartCam, skip.CornerBlueStartCam) = (intro[0], intro[1], intro[3], intro[4]);
        (skip.CornerRedCam, skip.CornerBlueCam, skip.BtnGO) = (st.RedCornerCam, st.BlueCornerCam, new GameObject("SkipBtn"));
        // After one second with LastScene 1, the big-arena intro camera is expected on.
        EngineHost.Run(1);
        Assert.True(st.FirstStartCamBigArena.activeSelf);

        // Skipping leaves only the main camera on and hides the button and both corner cameras. It
        // also sets the start and move flags and places both fighters at their start positions.
        skip.SkipIntro();
        Assert.Equal("000001", Sequence(intro, g => g.activeSelf));
        Assert.False(skip.BtnGO.activeSelf || st.RedCornerCam.activeSelf || st.BlueCornerCam.activeSelf);
        Assert.True(st.SkipStartBool && st.MoveBool);
        Assert.Equal((st.StartPosPlayer1, st.StartPosPlayer2), (st.Player1.transform.position, st.Player2.transform.position));
        Assert.True(st.Player1.GetComponent<Animator>().GetBool("StartFight") && st.Player2.GetComponent<RandomRage>().enabled);
        // Twelve more seconds must not bring any intro camera back.
        EngineHost.Run(12);
        Assert.Equal("000001", Sequence(intro, g => g.activeSelf));
    }

    [Fact]
    public void RingEdgeStopsTheTouchingFighterAndSendsItBackIn()
    {
        var pm = C<PlayerMovement>("GameLogic");
        pm.Player1Anim = C<Animator>("Player1");
        pm.Player2Anim = C<Animator>("Player2");
        pm.Player1Anim.tag = "Player";
        pm.Player2Anim.tag = "Enemy";
        var edge = C<StopScript>("RingEdge");
        edge.PlayerMovementGo = pm.gameObject;
        var hits = new List<string>();
        // Player 1 is tagged Player, player 2 Enemy, and the rope is untagged. Each gets a
        // Collider added and sent to OnTriggerEnter after the backstep state is reset.
        foreach (var who in new Component[] { pm.Player1Anim, pm.Player2Anim, C<Collider>("Rope") })
        {
            (pm.BigStepBackwardPlayer1, pm.BackWardTimer, pm.TurnAroundLeft) = (true, 1, true);
            pm.Player1Anim.SetBool("StepBackward", true);
            edge.SendMessage("OnTriggerEnter", who.gameObject.AddComponent<Collider>());
            hits.Add(Sequence(new[] { pm.Player1MovementBool, pm.Player2MovementBool, pm.BigStepBackwardPlayer1, pm.TurnAroundLeft, pm.Player1Anim.GetBool("StepBackward"), edge.Player1bool, edge.Player2bool }, b => b));
        }
        // Flag order: P1 move, P2 move, backstep, turn, StepBackward, edge P1, edge P2. Either
        // fighter's touch clears the three backstep flags and sets its own move and edge flags,
        // and the Enemy touch also clears P1 move. Edge flags stay set, and the rope changes
        // nothing.
        Assert.Equal(new[] { "1000010", "0100011", "0111111" }, hits);
        // Player 2 staying in contact also clears BigStepBackwardPlayer1 and zeroes BackWardTimer.
        edge.SendMessage("OnTriggerStay", pm.Player2Anim.GetComponent<Collider>());
        Assert.Equal((false, 0f), (pm.BigStepBackwardPlayer1, pm.BackWardTimer));
    }

    [Fact]
    public void StagePropsPunchLookLightAndLogTheTimeScale()
    {
        var logs = new List<string>();
        EngineHost.LogHandler = logs.Add;
        var p1 = new GameObject("Player1");
        var p2 = new GameObject("Player2");
        p1.transform.position = new Vector3(2, 0, 0);
        p2.transform.position = new Vector3(-2, 0, 0);
        var punch = Make("Fighter", typeof(Animator), typeof(SelectionAnimation)).GetComponent<SelectionAnimation>();
        // The punch is expected once 2 seconds have passed: not at 1.9 seconds, but by 2.1.
        punch.Interval = 2;
        var look = C<LookAtScript>();
        look.PlayerGO = p1;
        var spot = C<SpotLightScript>();
        (spot.Player1, spot.Player2, spot.distance, spot.Offset, spot.rotationBool) = (p1, p2, 3, new Vector3(0, 4, 0), true);
        C<DebugTest>();
        var state = punch.GetComponent<Animator>();
        EngineHost.Run(1.9f);
        Assert.False(state.GetCurrentAnimatorStateInfo(0).IsName("LeftPunch"));
        EngineHost.Run(0.2f);
        Assert.True(state.GetCurrentAnimatorStateInfo(0).IsName("LeftPunch"));
        // With p1 at x = 2, the looker faces (0, 90, 0) and the spotlight sits at (3, 4, 0).
        Assert.Equal((new Vector3(0, 90, 0), new Vector3(3, 4, 0)), (look.transform.eulerAngles, spot.transform.position));
        // Nothing is logged while the time scale is 1.
        Assert.Empty(logs);

        p1.transform.position = new Vector3(0, 0, -2);
        p2.transform.position = p1.transform.position;
        // Halving the time scale makes DebugTest log it within one frame.
        Time.timeScale = 0.5f;
        Frames(1);
        Assert.Equal((new Vector3(0, 90, 0), new Vector3(0, 4, -2)), (look.transform.eulerAngles, spot.transform.position));
        Assert.Contains("TIMESCALE = 0.5", logs);
    }
}
