// The example: the host's part for a quick fight against the AI, as the engine would play it. It
// builds the fight scene with the game's classes and the values a scene holds, advances frames,
// plays player 1 through KeyInputScript and the buttons a player clicks, fires the punch clips'
// animation events and the hands' contacts, and prints what happens. No game logic of its own.
//   dotnet run --project example [ko|decision|both] [rounds] [seed]
// rounds: the match length the fight scene holds (RoundTimer.MaxRounds), 3 by default.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a boxing fight scene frame by frame in steps of 0.02 s, plays player 1 with scripted key
/// presses and button pushes, and prints what changes on screen and in the fight. Main picks the
/// matches. Play resets the static state, calls Build, which creates every named object into the
/// scene dictionary and wires the game's components to one another, and then loops. Each pass of
/// the loop gives player 1's input, steps the engine, ticks both Clip timelines and calls Watch.
/// The loop stops when either animator sets VictoryBool. The static fields are shared by all of
/// these methods and are reset in Play, so a second match in the same run starts from the same
/// state as the first.
/// </summary>
static class Program
{
    /// <summary>
    /// Every object that Obj creates, keyed by its name. Clip and Build find hands, heads and
    /// bodies here by the fighter's name plus the part's name, and a repeated name replaces the
    /// earlier entry.
    /// </summary>
    static readonly Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();
    static GameObject logic, p1, p2, koText, miniGame;
    static StartScript start;
    static Clip clip1, clip2;
    /// <summary>
    /// now is the match clock in seconds, summed from Time.deltaTime. metAt is -1 unless a meeting
    /// is waiting for control to come on. fightTime counts only frames in which player 1 has
    /// control. nextStatus is the clock time of the next status line.
    /// </summary>
    static float now, metAt, fightTime, nextStatus;
    /// <summary>
    /// rounds starts at 1 and goes up each time NextRoundCam appears. maxRounds comes from the
    /// command line.
    /// </summary>
    static int rounds, maxRounds;
    static bool ko;
    // Every punch is printed in the first minute of the all-out fight, later only the notable ones.
    static bool detail => ko && fightTime < 60;
    /// <summary>
    /// Last seen on/off state for each watched screen object and each Flag key, so that only
    /// changes get printed.
    /// </summary>
    static readonly Dictionary<string, bool> shown = new Dictionary<string, bool>();
    /// <summary>
    /// Previous frame's sound name and KO count, compared in Watch to print only changes.
    /// </summary>
    static string lastSound;
    static int lastCount;

    static void Main(string[] args)
    {
        string mode = args.Length > 0 ? args[0] : "both";
        // int.Parse throws on a non-number. For example, "ko 5" plays only the KO match, with five
        // rounds and seed 7.
        maxRounds = args.Length > 1 ? int.Parse(args[1]) : 3;
        int seed = args.Length > 2 ? int.Parse(args[2]) : 7;
        EngineHost.LogHandler = OnLog;
        // "ko" skips the second match and "decision" skips the first. Any other word plays both,
        // KO first, each from the same seed.
        if (mode != "decision") Play(true, seed);
        if (mode != "ko") Play(false, seed);
    }

    // One match. ko: the intro is watched, player 1 fights all out. decision: the intro is skipped,
    // player 1 keeps the guard up and throws a jab now and then.
    static void Play(bool ko, int seed)
    {
        EngineHost.Clear();
        scene.Clear(); shown.Clear();
        // Program.ko is needed because the parameter hides the field of the same name.
        now = 0; rounds = 1; metAt = -1; fightTime = 0; nextStatus = 0; lastSound = null; Program.ko = ko;
        // Reseeding per match makes the random rolls of both matches start alike.
        UnityEngine.Random.InitState(seed);
        PlayerPrefs.SetInt("LastScene", 1); // the quick fight menu's value
        Console.WriteLine(ko ? "=== Quick fight (intro shown)" : "=== Quick fight (intro skipped), guard up");
        // Build has to come first because it creates p1, p2 and the Ring that the triggers below
        // use.
        Build();
        // The fighters stand in the ring volume from the start.
        scene["Ring"].SendMessage("OnTriggerEnter", p1.GetComponent<Collider>());
        scene["Ring"].SendMessage("OnTriggerEnter", p2.GetComponent<Collider>());
        // In decision mode one frame runs before SkipIntro is called.
        if (!ko) { EngineHost.Frame(0.02f); logic.GetComponent<SkipScript>().SkipIntro(); }

        // mash sums the time toward the next mini-game push, key sums the time since the last key,
        // and k cycles through the six plain punch keys.
        float mash = 0, key = 0;
        int k = 0;
        // With frames of 0.02 s, 200000 frames is 4000 s, about 66 minutes of game time, before
        // "no result" is printed.
        for (int frames = 0; frames < 200000; frames++)
        {
            var input = p1.GetComponent<InputScript>();
            // While the get-up mini-game shows, one push is made each time the summed time passes
            // 0.12 s, and the sum then starts again.
            if (miniGame.activeSelf && (mash += 0.02f) > 0.12f) { mash = 0; miniGame.GetComponent<CornerMiniGame>().ButtonPushEnergy(); }
            // Keys are given only while player 1's InputScript is enabled, so fightTime stands
            // still during knockdowns and between rounds.
            if (input.enabled)
            {
                // fightTime is never reset within a match, so the first controlled frame takes it
                // to 0.02. The guard press below therefore happens once per match, not once per
                // round.
                fightTime += 0.02f;
                if (ko)
                {
                    // Guard held for the first seconds, then punches, combos and super punches as
                    // they come; from round 2, if player 1 has not been down yet, a spell of
                    // standing still until the AI knocks them down.
                    if (fightTime < 0.03f) Input.PressKey(KeyCode.RightShift);
                    if (fightTime > 4f && fightTime < 4.03f) Input.ReleaseKey(KeyCode.RightShift);
                    // From round 2, while player 1 has no knockdown yet, no punches are thrown.
                    // After the first knockdown KnockDowns is 1 and punching starts again.
                    bool still = rounds > 1 && p1.GetComponent<HealthScript>().KnockDowns == 0;
                    // A key is pressed once key passes 1 s in round 1, and once it passes 0.6 s
                    // from round 2 on.
                    if (fightTime > 4f && !still && (key += 0.02f) > (rounds > 1 ? 0.6f : 1f))
                    {
                        key = 0;
                        // A ready combo (Alpha1 to Alpha3) goes first, then a ready super punch
                        // (Alpha4 to Alpha6), and otherwise the next plain key. For example, k = 7
                        // gives index 1, which is S.
                        KeyCode c = Ready(input.ComboBtn1, input.ComboBtn2, input.ComboBtn3, true, KeyCode.Alpha1)
                            ?? Ready(input.SuperPunchBtn1, input.SuperPunchBtn2, input.SuperPunchBtn3, false, KeyCode.Alpha4)
                            ?? new[] { KeyCode.D, KeyCode.S, KeyCode.A, KeyCode.E, KeyCode.W, KeyCode.Q }[k++ % 6];
                        Input.PressKey(c);
                    }
                }
                else
                {
                    if (fightTime < 0.03f) Input.PressKey(KeyCode.RightShift);
                    // The decision match holds the guard and adds a D press each time key passes 6
                    // s of controlled time.
                    if ((key += 0.02f) > 6f) { key = 0; Input.PressKey(KeyCode.D); }
                }
            }
            EngineHost.Frame(0.02f);
            // The clock advances after the frame, so Clip and Watch see the new time.
            now += Time.deltaTime;
            // Both timelines tick after the frame, so they see the Attack values the frame has
            // just set.
            clip1.Tick(); clip2.Tick();
            Watch();
            // If both animators show VictoryBool in the same frame, player 1 is the one reported.
            if (p1.GetComponent<Animator>().GetBool("VictoryBool") || p2.GetComponent<Animator>().GetBool("VictoryBool"))
            {
                Say((p1.GetComponent<Animator>().GetBool("VictoryBool") ? "Player 1" : "Player 2") + " wins; FightWon = " + PlayerPrefs.GetInt("FightWon"));
                return;
            }
        }
        // Minutes are truncated, so 3990 s prints as 66.
        Say("no result after " + (int)(now / 60) + " minutes");
    }

    // The combo (image shown) or super punch (button on) key that is ready, if any.
    static KeyCode? Ready(GameObject b1, GameObject b2, GameObject b3, bool image, KeyCode first)
    {
        var b = new[] { b1, b2, b3 };
        for (int i = 0; i < 3; i++)
            if (image ? b[i].GetComponent<Image>().enabled : b[i].GetComponent<Button>().enabled) return first + i;
        return null;
    }

    /// <summary>
    /// Prints the clock as minutes and seconds. For example, now = 75.3 prints "[1:15.3]" and now =
    /// 65 prints "[1:05.0]".
    /// </summary>
    static void Say(string text) => Console.WriteLine($"[{(int)now / 60}:{now % 60:00.0}] {text}");

    static void OnLog(string message)
    {
        // A message that starts with any of these prefixes is dropped. "COUNTER ATTACK!" is
        // reworded and printed only in detail mode, and every other message is printed as it
        // comes.
        string[] noise = { "Clear Animations", "NEEEEW ANIMC", "New life", "COMBO 1", "Reset ", "Press", "BIIIIG", "Incorrect", "NO ANIMATOR", "YOOUUU" };
        if (message == "COUNTER ATTACK!") { if (detail) Say("Player 2 counter-attacks"); }
        else if (!noise.Any(message.StartsWith)) Say(message);
    }

    // What the screen shows, printed when it changes.
    static void Watch()
    {
        // Each of these names must be in scene, or the indexer throws; Build creates all of them.
        foreach (var name in new[] { "FirstStartCamBigArena", "RedCornerStart", "BlueCornerStart", "MainCamera", "NextRoundCam", "BlueCornerCam", "RedCornerCam", "KOCamera", "FirstCam", "RoundPoints", "CornerMiniGame", "KOBarBorder1", "KOBarBorder2" })
        {
            bool on = scene[name].activeSelf;
            // Only the moment an object turns on is printed. A NextRoundCam showing also counts as
            // a new round, which the punch spacing and the standing-still spell read.
            if (on && !shown.GetValueOrDefault(name)) { Say("shows " + name); if (name == "NextRoundCam") rounds++; }
            // Of the objects that turn off, only the two KO bar borders are reported.
            if (!on && shown.GetValueOrDefault(name) && name.StartsWith("KOBar")) Say("hides " + name);
            shown[name] = on;
        }
        Flag("walk-in", start.MoveBool && start.StartGameBool && !start.StopBool, "the fighters walk in");
        // The meeting's rising edge starts a timer that the next rise of control reads.
        if (Flag("meet", start.StopBool && start.StartGameBool, "the fighters meet")) metAt = now;
        // The delay from meeting to control is printed once. metAt then goes back to -1, so later
        // rises of control print only "control enabled".
        if (Flag("control", p1.GetComponent<InputScript>().enabled, "control enabled") && metAt >= 0) { Say($"  ({now - metAt:0.00} s after they met)"); metAt = -1; }
        // Gets the name of the clip the Sounds source reports. It is printed when it changes to a
        // non-null clip, so a clip that stops and starts again prints again.
        var sound = scene["Sounds"].GetComponent<AudioSource>().playing?.name;
        if (sound != lastSound && sound != null) Say("sound: " + sound);
        lastSound = sound;
        // The count is -1 while the KO text is hidden, and a count above 0 is printed when it
        // changes.
        int count = koText.activeSelf ? koText.GetComponent<KOText>().KoCounter : -1;
        if (count != lastCount && count > 0) Say("count " + count);
        lastCount = count;
        if (p1.GetComponent<InputScript>().enabled && now >= nextStatus)
        {
            // The next status line comes 10 s later during the detailed first minute, and 60 s
            // later after it. The clock only advances this while player 1 has control.
            nextStatus = now + (detail ? 10 : 60);
            Say($"clock {scene["RoundTimerText"].GetComponent<Text>().text} round {logic.GetComponent<RoundTimer>().RoundsInt} | " + Status(p1) + " | " + Status(p2));
        }
    }

    static string Status(GameObject f)
    {
        var h = f.GetComponent<HealthScript>();
        return $"{f.name} life {h.life:0.0}/{h.StartLife:0} energy {h.energy:0.0}/{h.StartEnergy:0.0}";
    }

    /// <summary>
    /// Detects a rising edge. Flag shares the shown dictionary with the screen names, so its keys
    /// must not match any watched object name.
    /// </summary>
    static bool Flag(string key, bool on, string text)
    {
        bool rise = on && !shown.GetValueOrDefault(key);
        if (rise) Say(text);
        shown[key] = on;
        return rise;
    }

    // The engine's part of the punch clips: on the attacker's object, the clip for the animator's
    // Attack value fires the dodge roll, the energy cost, the counter-attack cue, the hit direction
    // and the punch (arming a hand); the hand then touches the opponent's head or body unless the
    // opponent dodged; at its end the clip fires CancleAttack. A dodge clip ends with its cancel.
    class Clip
    {
        readonly GameObject me, other;
        readonly Animator anim;
        /// <summary>
        /// t is the number of seconds into the current punch clip, or -1 when there is none. dodge
        /// is the number of seconds into a dodge, or -1 when there is none.
        /// </summary>
        float t = -1, dodge = -1;
        /// <summary>
        /// hits and blocks copy the attacker's InputScript totals when the clip begins, so the 0.3
        /// s step can tell whether this punch landed or was blocked.
        /// </summary>
        int code, hits, blocks;
        /// <summary>
        /// The dodge bool that started the current dodge; it picks which cancel message the dodge
        /// sends when it ends.
        /// </summary>
        string dodgeBool;

        public Clip(GameObject me, GameObject other) { this.me = me; this.other = other; anim = me.GetComponent<Animator>(); }

        // code -> left hand, body, reaction (ResetPassivKO), dodge roll, name
        static (bool left, bool body, int reaction, string dodge, string name) Of(int c) => c switch
        {
            1 => (true, false, 2, "DodgeStartFunc", "left jab"), 2 => (true, false, 4, "DodgeHooksFunc", "left hook"),
            3 => (true, false, 3, "DodgeStartFunc", "left uppercut"), 4 => (false, false, 2, "DodgeStartFunc", "right jab"),
            5 => (false, false, 5, "DodgeHooksRightFunc", "right hook"), 6 => (false, false, 3, "DodgeStartFunc", "right uppercut"),
            7 => (true, true, 6, null, "left jab to the body"), 8 => (true, true, 6, null, "left hook to the body"),
            9 => (true, true, 6, null, "left uppercut to the body"), 10 => (false, true, 1, null, "right jab to the body"),
            11 => (false, true, 1, null, "right hook to the body"), 12 => (false, true, 1, null, "right uppercut to the body"),
            41 => (true, false, 2, null, "combo 1 (jab)"), 42 => (false, false, 2, null, "combo 2 (jab)"), 43 => (true, true, 6, null, "combo 3 (body uppercut)"),
            30 => (true, false, 2, null, "SUPER jab"), 31 => (true, false, 4, null, "SUPER hook"), 32 => (true, false, 3, null, "SUPER uppercut"),
            _ => (true, false, 2, null, "punch " + c),
        };

        /// <summary>
        /// One tick of the clip timeline. At 0.05 s it sends the dodge roll, at 0.1 s energy,
        /// attack and reaction, at 0.2 s it arms a hand, at 0.25 s it makes contact or a dodge, at
        /// 0.3 s it reports, and at 0.5 s it ends.
        /// </summary>
        public void Tick()
        {
            int attack = anim.GetInteger("Attack");
            // A new non-zero Attack value, or one that differs from the code playing, starts the
            // timeline over, even in the middle of a clip.
            if (attack != 0 && (t < 0 || attack != code)) Begin(attack);
            // A dodge ends after 0.6 s. DodgeBool sends CancleDodge, DodgeHookBool sends
            // CancleHooksDodge, and any other bool sends CancleHooksRightDodge.
            if (dodge >= 0 && (dodge += Time.deltaTime) > 0.6f) { dodge = -1; me.SendMessage(dodgeBool == "DodgeBool" ? "CancleDodge" : dodgeBool == "DodgeHookBool" ? "CancleHooksDodge" : "CancleHooksRightDodge"); }
            if (t < 0) return;
            float before = t;
            t += Time.deltaTime;
            var p = Of(code);
            // Each step fires once, on the tick in which t crosses its mark. For example, going
            // from 0.08 to 0.1 fires the 0.1 step, and later ticks do not fire it again.
            bool At(float s) => before < s && t >= s;
            var o = other.GetComponent<Animator>();
            // Body punches, combos and super punches have no dodge roll, so for them this step
            // does nothing.
            if (At(0.05f) && p.dodge != null) me.SendMessage(p.dodge);
            if (At(0.1f)) { me.SendMessage("PunchEnergy"); me.SendMessage("SendAttack"); me.SendMessage("ResetPassivKO", p.reaction); }
            // The argument is 1 for the left hand and 0 for the right.
            if (At(0.2f)) me.SendMessage(p.body ? "BodyPunchFunc" : "HeadPunchFunc", p.left ? 1 : 0);
            if (At(0.25f))
            {
                // Checks the opponent's three dodge bools in this fixed order and takes the first
                // one that is set.
                string d = new[] { "DodgeBool", "DodgeHookBool", "DodgeRightHookBool" }.FirstOrDefault(o.GetBool);
                // A dodge starts the opponent's own dodge timer, unless one is already running,
                // and no contact is sent.
                if (d != null) { Program.clipOf(other).Dodged(d); if (Program.detail) Say($"{other.name} dodges the {p.name}"); }
                else
                {
                    // Both hands are sent the contact with the opponent's Head or Body collider,
                    // which is looked up by name.
                    var target = Program.scene[other.name + (p.body ? "Body" : "Head")].GetComponent<Collider>();
                    Program.scene[me.name + "LeftHand"].SendMessage("OnTriggerEnter", target);
                    Program.scene[me.name + "RightHand"].SendMessage("OnTriggerEnter", target);
                }
            }
            if (At(0.3f))
            {
                var s = me.GetComponent<InputScript>();
                // A landed hit is checked before a block, and the punch is reported only if one of
                // the two totals went up since Begin.
                string what = s.TotalHits > hits ? "lands" : s.TotalBlocks > blocks ? "is blocked" : null;
                // Codes above 12, the combos and super punches, are always reported; plain punches
                // are reported only in detail mode.
                if (what != null && (Program.detail || code > 12))
                    Say($"{me.name} {p.name} {what}: {other.name} life {other.GetComponent<HealthScript>().life:0.0}, {me.name} energy {me.GetComponent<HealthScript>().energy:0.0}");
            }
            // NoAttack is played on layer 3 only if Attack is 0 by now, so a punch that is already
            // waiting keeps its animation.
            if (t >= 0.5f) { t = -1; me.SendMessage("CancleAttack"); if (anim.GetInteger("Attack") == 0) anim.Play("NoAttack", 3); }
        }

        void Begin(int attack)
        {
            // Copies the totals and starts the clip at t = 0 on layer 3, the attack layer that
            // Fighter sets up.
            code = attack; t = 0;
            hits = me.GetComponent<InputScript>().TotalHits;
            blocks = me.GetComponent<InputScript>().TotalBlocks;
            anim.Play("Punch", 3);
        }

        /// <summary>
        /// A second dodge during a running one is ignored and does not extend it.
        /// </summary>
        public void Dodged(string boolName) { if (dodge < 0) { dodgeBool = boolName; dodge = 0; } }
    }

    /// <summary>
    /// Any object other than p1 gets clip2.
    /// </summary>
    static Clip clipOf(GameObject f) => f == p1 ? clip1 : clip2;

    static GameObject Obj(string name, bool active = true)
    {
        // An object made inactive here stays so until the game or Build turns it on. Reusing a
        // name replaces the earlier scene entry.
        var go = new GameObject(name);
        if (!active) go.SetActive(false);
        return scene[name] = go;
    }

    static GameObject Button(string name)
    {
        var go = Obj(name);
        // Both parts start disabled, so Ready finds nothing until the game enables a button.
        go.AddComponent<Image>().enabled = false;
        go.AddComponent<Button>().enabled = false;
        return go;
    }

    static Image Bar(string name, float width)
    {
        var img = Obj(name).AddComponent<Image>();
        // Every bar is 20 high; the caller may resize it afterwards.
        img.rectTransform.sizeDelta = new Vector2(width, 20);
        return img;
    }

    static void Build()
    {
        // GameLogic, like the fighters, is created inactive and only set active at the end of
        // Build, after every field has been assigned.
        logic = Obj("GameLogic", false);
        start = logic.AddComponent<StartScript>();
        foreach (var t in new[] { typeof(SkipScript), typeof(PlayerMovement), typeof(TouchScript), typeof(KeyInputScript), typeof(ComboBarsScript), typeof(GameSceneADS), typeof(UnityTestAd1), typeof(RoundTimer), typeof(RoundPoints), typeof(ReplayScript), typeof(Slowmotion) })
            logic.AddComponent(t);
        // These objects are created inactive.
        foreach (var n in new[] { "FirstStartCamBigArena", "FirstStartCamSmallArena", "FirstStartCamMediumArena", "RedCornerStart", "BlueCornerStart", "MainCamera", "NextRoundCam", "RedCornerCam", "BlueCornerCam", "RedChair", "BlueChair", "Woman", "PowerUpBtn", "RoundPoints", "KOBarBorder1", "KOBarBorder2", "KOCamera", "FirstCam", "KOEyeClose" })
            Obj(n, false);
        foreach (var n in new[] { "GroundLights", "Coach", "BigPlayerBorder", "SuperPunchBorder", "RingPositions", "SkipBtn" })
            Obj(n);
        scene["MainCamera"].tag = "MainCamera";
        scene["MainCamera"].AddComponent<Camera>();
        scene["MainCamera"].AddComponent<CameraScript>();
        Obj("Ring").AddComponent<MidPosition>();
        var sounds = Obj("Sounds");
        sounds.AddComponent<AudioSource>();
        var snd = sounds.AddComponent<Sounds>();
        // Every AudioClip field of Sounds gets a clip named after the field, so the "sound:" lines
        // show field names.
        foreach (var f in typeof(Sounds).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(snd, new AudioClip { name = f.Name });

        // Fighter reads scene["GameLogic"] and scene["MainCamera"], so both must exist before this
        // point.
        p1 = Fighter("Player1", "Player", true);
        p2 = Fighter("Player2", "Enemy", false);

        start.Player1 = p1; start.Player2 = p2; start.RoundTimer = logic; start.GameLogicGO = logic;
        start.SoundGo = sounds; start.SoundsGO = sounds;
        start.RedChair = scene["RedChair"]; start.BlueChair = scene["BlueChair"]; start.WomanGO = scene["Woman"];
        start.RedCornerCam = scene["RedCornerCam"]; start.BlueCornerCam = scene["BlueCornerCam"];
        start.MainCamera = scene["MainCamera"]; start.NextRoundCamGO = scene["NextRoundCam"]; start.PowerUpBtnGo = scene["PowerUpBtn"];
        start.FirstStartCamBigArena = scene["FirstStartCamBigArena"]; start.FirstStartCamSmallArena = scene["FirstStartCamSmallArena"];
        start.FirstStartCamMediumArena = scene["FirstStartCamMediumArena"];
        start.RedCornerStart = scene["RedCornerStart"]; start.BlueCornerStart = scene["BlueCornerStart"];
        start.GroundLightsGO = scene["GroundLights"]; start.RoundPointsGO = scene["RoundPoints"]; start.CoachPlayer1 = scene["Coach"];
        start.BigPlayerBorderGO = scene["BigPlayerBorder"]; start.KOBarBorder1 = scene["KOBarBorder1"]; start.KOBarBorder2 = scene["KOBarBorder2"];
        start.SuperPunchBorder = scene["SuperPunchBorder"]; start.RingPositionsGO = scene["RingPositions"];
        start.StartGameBool = true;

        var skip = logic.GetComponent<SkipScript>();
        skip.StartCam = scene["FirstStartCamBigArena"]; skip.StartCamSmalArena = scene["FirstStartCamSmallArena"];
        skip.CornerRedStartCam = scene["RedCornerStart"]; skip.CornerBlueStartCam = scene["BlueCornerStart"];
        skip.CornerRedCam = scene["RedCornerCam"]; skip.CornerBlueCam = scene["BlueCornerCam"];
        skip.BtnGO = scene["SkipBtn"]; skip.GroundLightsGO = scene["GroundLights"];

        var move = logic.GetComponent<PlayerMovement>();
        move.Player1GO = p1; move.Player2GO = p2; move.Player1 = p1.transform; move.Player2 = p2.transform;
        move.Player1Anim = p1.GetComponent<Animator>(); move.Player2Anim = p2.GetComponent<Animator>();
        move.distance = 1.37f; move.speed = 1f; move.speedAroundMovement = 30f; move.MidPositionGO = scene["Ring"];
        // Movement, touch input, the round timer and the AI all start disabled.
        move.enabled = false;

        var i1 = p1.GetComponent<InputScript>();
        var keys = logic.GetComponent<KeyInputScript>();
        keys.Player1GO = p1; keys.Player2GO = p2; keys.SlowMotionGO = logic;
        // The key input uses player 1's own combo and super punch buttons.
        keys.ComboBtn1 = i1.ComboBtn1; keys.ComboBtn2 = i1.ComboBtn2; keys.ComboBtn3 = i1.ComboBtn3;
        keys.SuperPunchBtn1 = i1.SuperPunchBtn1; keys.SuperPunchBtn2 = i1.SuperPunchBtn2; keys.SuperPunchBtn3 = i1.SuperPunchBtn3;
        var touch = logic.GetComponent<TouchScript>();
        touch.Player1GO = p1; touch.Player2GO = p2; touch.enabled = false;
        var combos = logic.GetComponent<ComboBarsScript>();
        combos.ComboBtn1 = i1.ComboBtn1; combos.ComboBtn2 = i1.ComboBtn2; combos.ComboBtn3 = i1.ComboBtn3; combos.ComboBarGO = i1.ComboBar.gameObject;
        logic.GetComponent<RoundTimer>().enabled = false;
        // The round count comes from the command line.
        logic.GetComponent<RoundTimer>().MaxRounds = maxRounds;

        var ai = p2.AddComponent<AI>();
        ai.InputScriptPlayer2 = p2.GetComponent<InputScript>(); ai.PlayerMovementGO = logic; ai.Player1 = p1;
        ai.Player1Anim = p1.GetComponent<Animator>(); ai.Player2Anim = p2.GetComponent<Animator>();
        // Sets each working value together with its start value.
        ai.PunchInterval = ai.StartPunchInterval = 2.5f; ai.CounterAttackChance = ai.StartCounterAttackChance = 30; ai.StartDamagePercentage = 100;
        ai.enabled = false;

        miniGame = Obj("CornerMiniGame");
        var mini = miniGame.AddComponent<CornerMiniGame>();
        // Bar makes the bar 40 by 20, and the line then resizes it to 40 by 200.
        mini.ProgressBarImg = Bar("MiniGameBar", 40); mini.ProgressBarImg.rectTransform.sizeDelta = new Vector2(40, 200);
        mini.IntervallGet = 20; mini.Interval = 0.5f; mini.HardTime = 1; mini.Player1 = p1; mini.KoCamera = scene["KOCamera"];

        koText = Obj("KOText", false);
        koText.AddComponent<AudioSource>();
        var kot = koText.AddComponent<KOText>();
        // Ten KO sprites, named "1" to "10".
        kot.KoImageText = Bar("KOImage", 100); kot.KOSprites = Enumerable.Range(1, 10).Select(n => new Sprite { name = n.ToString() }).ToArray();
        kot.KoCounterSound = new AudioClip { name = "KoCounter" }; kot.GameLogicGO = logic;
        kot.KOCamera = scene["KOCamera"]; kot.MainCamera = scene["MainCamera"]; kot.FirstKOCameraGO = scene["FirstCam"];
        kot.KOEyeCloseImg = scene["KOEyeClose"]; kot.Player1GO = p1; kot.Player2GO = p2; kot.MiniBarGO = miniGame;

        foreach (var f in new[] { p1, p2 })
        {
            var h = f.GetComponent<HealthScript>();
            // Only player 1 gets a mini-game, matching HealthScript.KnockDown, which uses
            // MiniGameGO only for player 1.
            h.GameLogicGO = logic; h.KOTextGO = koText; h.MiniGameGO = f == p1 ? miniGame : null;
            h.KOBarAll = scene[f == p1 ? "KOBarBorder1" : "KOBarBorder2"];
            h.LifeBarImg = Bar(f.name + "LifeBar", 300); h.EnergyBarImg = Bar(f.name + "EnergyBar", 300); h.KOBarImg = Bar(f.name + "KOBar", 300);
            var other = f == p1 ? p2 : p1;
            foreach (var hand in new[] { "LeftHand", "RightHand" })
            {
                var d = scene[f.name + hand].GetComponent<HitDetector>();
                // Each hand's detector targets the other fighter's head and body.
                d.PlayerGO = f; d.EnemyHeadGO = scene[other.name + "Head"]; d.EnemyBodyGO = scene[other.name + "Body"];
            }
            f.GetComponent<InputScript>().OtherPlayer = other;
        }
        var timer = logic.GetComponent<RoundTimer>();
        timer.RoundTimerText = Obj("RoundTimerText").AddComponent<Text>(); timer.RoundsText = Obj("RoundsText").AddComponent<Text>();
        var points = logic.GetComponent<RoundPoints>();
        points.RoundPointsPlayer1Text = Obj("RoundPointsPlayer1").AddComponent<Text>(); points.RoundPointsPlayer2Text = Obj("RoundPointsPlayer2").AddComponent<Text>();
        points.TotalPointsPlayer1Text = Obj("TotalPointsPlayer1").AddComponent<Text>(); points.TotalPointsPlayer2Text = Obj("TotalPointsPlayer2").AddComponent<Text>();
        logic.GetComponent<ReplayScript>().FirstCamGO = scene["FirstCam"];
        // The logic object is turned on first and the fighters after it, once everything has been
        // wired.
        logic.SetActive(true);
        p1.SetActive(true);
        p2.SetActive(true);
        // The clips need both fighters and their animators, so they are made last.
        clip1 = new Clip(p1, p2);
        clip2 = new Clip(p2, p1);
    }

    /// <summary>
    /// Builds one inactive fighter with its animator, colliders, hands, hit effects, InputScript
    /// and HealthScript. Player 1 also gets the combo and super punch buttons and bars.
    /// </summary>
    static GameObject Fighter(string name, string tag, bool player1)
    {
        var f = Obj(name, false);
        f.tag = tag;
        var anim = f.AddComponent<Animator>();
        // Sets the start states of layers 1 to 3. Layer 3 is the one Clip plays Punch and NoAttack
        // on.
        anim.Play("New State", 1); anim.Play("Fight Stance 4", 2); anim.Play("NoAttack", 3);
        f.AddComponent<AudioSource>();
        f.AddComponent<Collider>();
        // The Head and Body colliders are named after the fighter, because Clip and the hand
        // wiring look them up that way.
        foreach (var part in new[] { "Head", "Body" }) Obj(name + part).AddComponent<Collider>();
        foreach (var hand in new[] { "LeftHand", "RightHand" }) Obj(name + hand).AddComponent<HitDetector>();

        // The fighters warm up in their corners; control is off until the fight starts.
        f.transform.position = player1 ? new Vector3(3.14f, 0.98f, 3.213f) : new Vector3(-3.14f, 0.98f, -3.213f);
        var s = f.AddComponent<InputScript>();
        s.enabled = false;
        s.Player1Bool = player1; s.AIBool = !player1; s.PlayerAnim = anim; s.PlayerMovementGO = scene["GameLogic"];
        s.LeftHandCollider = scene[name + "LeftHand"]; s.RightHandCollider = scene[name + "RightHand"]; s.MainCameraGO = scene["MainCamera"];
        s.AttackDamageList = new List<float> { 4, 5, 6, 4, 5, 6, 3, 4, 5, 3, 4, 5 };
        s.AttacEnergykList = new List<int> { 8 };
        s.DamagePercentage = 100; s.AddRageDamageValue = 1; s.AddComboDamage = 1;
        s.ADDHookPerkDamage = 1; s.ADDJabPerkDamage = 1; s.ADDUppercutPerkDamage = 1;
        // The opponent's chances against this fighter's punches.
        s.EnemyBlockChance = player1 ? 35 : 40; s.EnemyBlockChanceBody = player1 ? 35 : 40; s.DodgeChance = 15;
        s.BlockOffChance = 50; s.DefenseF = 25;
        // Each effect object is stored in the InputScript field of the same name by reflection. A
        // name with no public field makes GetField return null, and SetValue then throws.
        foreach (var fx in new[] { "LeftHitDrops", "RightHitDrops", "FrontHitDrops", "LeftHitBlood", "RightHitBlood", "FrontHitBlood" })
        {
            var g = Obj(name + fx, false);
            g.AddComponent<Animator>();
            typeof(InputScript).GetField(fx).SetValue(s, g);
        }
        // Only player 1 has these buttons and bars, so Ready and the key input read player 1's
        // InputScript.
        if (player1)
        {
            s.ComboBtn1 = Button("ComboBtn1"); s.ComboBtn2 = Button("ComboBtn2"); s.ComboBtn3 = Button("ComboBtn3");
            s.SuperPunchBtn1 = Button("SuperPunchBtn1"); s.SuperPunchBtn2 = Button("SuperPunchBtn2"); s.SuperPunchBtn3 = Button("SuperPunchBtn3");
            s.ComboBar = Bar("ComboBar", 300); s.SuperPunchBar = Bar("SuperPunchBar", 300); s.SuperPunchBorder = scene["SuperPunchBorder"];
            s.ComboBarInterval = 8; s.SuperPunchIntervall = 15;
        }

        var h = f.AddComponent<HealthScript>();
        // Player 1 starts with 300 life and the opponent with 500, and both start with 60 energy.
        h.StartLife = player1 ? 300 : 500; h.StartEnergy = 60; h.MaxEnergyPool = 100;
        // RandomRage starts disabled on both fighters.
        f.AddComponent<RandomRage>().enabled = false;
        f.AddComponent<MotionPlayer>();
        return f;
    }
}
