// Stand-in of the Unity engine, not the engine: time, saved preferences, logging, resources,
// application and scene loading, screen and input. The host sets screen, keys and touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled time since the start; WaitForSeconds waits on it.</summary>
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.LogHandler?.Invoke(message?.ToString());
        public static void LogError(object message) => EngineHost.LogHandler?.Invoke("Error: " + message);
    }

    /// <summary>Saved preferences in a file ("i:", "f:" or "s:" before each value): the path in
    /// UNITY_PLAYERPREFS, else PlayerPrefs.json in the working folder. Written at the end of each
    /// frame that changed them, on Save and at exit.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static bool dirty;
        static string FilePath => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") is string p && p != "" ? p : Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.json");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                AppDomain.CurrentDomain.ProcessExit += (s, e) => Save();
                if (File.Exists(FilePath))
                    foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)))
                        values[kv.Key] = kv.Value[0] switch
                        {
                            'i' => int.Parse(kv.Value.Substring(2), CultureInfo.InvariantCulture),
                            'f' => float.Parse(kv.Value.Substring(2), CultureInfo.InvariantCulture),
                            _ => kv.Value.Substring(2),
                        };
                return values;
            }
        }

        static void Set(string key, object value) { Values[key] = value; dirty = true; }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { Values.Remove(key); dirty = true; }
        public static void DeleteAll() { Values.Clear(); dirty = true; }

        public static void Save()
        {
            if (values == null) return;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values.ToDictionary(kv => kv.Key, kv => kv.Value switch
            {
                int i => "i:" + i.ToString(CultureInfo.InvariantCulture),
                float f => "f:" + f.ToString("R", CultureInfo.InvariantCulture),
                _ => "s:" + kv.Value,
            })));
            dirty = false;
        }

        internal static void Flush() { if (dirty) Save(); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Loads the asset at the path under the Resources folder beside the game's assembly;
        /// null when there is none. Its type follows the file's ending.</summary>
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var o)) return o;
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
            if (file == null) return null;
            Object asset = Path.GetExtension(file) switch
            {
                ".controller" => new RuntimeAnimatorController(),
                ".wav" or ".ogg" => new AudioClip(),
                _ => new Texture(),
            };
            asset.name = Path.GetFileName(path);
            return loaded[path] = asset;
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Reachable when this machine has a network interface up besides loopback, unless
        /// the host has set the device's state.</summary>
        public static NetworkReachability internetReachability =>
            EngineHost.Reachability ?? (NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);

        /// <summary>Loads the scene at the end of this frame: the current scene is unloaded and the
        /// host's SceneLoader builds the new one.</summary>
        public static void LoadLevel(string name) => LoadLevelAsync(name);

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation();
            EngineHost.LevelsRequested.Add(name);
            EngineHost.pendingLoad = (name, op);
            return op;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum KeyCode { None, A, D, Q, S, W, E, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, UpArrow, DownArrow, LeftArrow, RightShift, Space }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Keys pressed and released and the touches on screen this frame, as the host sets
    /// them before the frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly List<Touch> touchList = new List<Touch>();

        static readonly Dictionary<string, KeyCode> names = new Dictionary<string, KeyCode>
        {
            ["a"] = KeyCode.A, ["d"] = KeyCode.D, ["q"] = KeyCode.Q, ["s"] = KeyCode.S, ["w"] = KeyCode.W, ["e"] = KeyCode.E,
            ["1"] = KeyCode.Alpha1, ["2"] = KeyCode.Alpha2, ["3"] = KeyCode.Alpha3, ["4"] = KeyCode.Alpha4, ["5"] = KeyCode.Alpha5, ["6"] = KeyCode.Alpha6,
            ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["left"] = KeyCode.LeftArrow,
            ["right shift"] = KeyCode.RightShift, ["space"] = KeyCode.Space,
        };

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(string name) => names.TryGetValue(name, out var k) && down.Contains(k);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static int touchCount => touchList.Count;
        public static Touch GetTouch(int index) => touchList[index];

        /// <summary>Host: the key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key) => down.Add(key);
        /// <summary>Host: the key comes up in the next frame.</summary>
        public static void ReleaseKey(KeyCode key) => up.Add(key);
        /// <summary>Host: the touches on screen in the next frame.</summary>
        public static void SetTouches(params Touch[] touches) { touchList.Clear(); touchList.AddRange(touches); }

        internal static void EndFrame() { down.Clear(); up.Clear(); touchList.Clear(); }
        internal static void Clear() => EndFrame();
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scripts name this namespace; scene loading goes through Application.</summary>
    public static class SceneManager { }
}
