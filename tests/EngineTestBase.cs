using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part for the tests: a fresh scene and fresh saved state for each test, and
/// helpers to build objects as a scene holds them.</summary>
public abstract class EngineTestBase : IDisposable
{
    static EngineTestBase()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "boxing-tests-" + Environment.ProcessId + ".json"));
    }

    protected EngineTestBase()
    {
        EngineHost.Clear();
        EngineHost.Reachability = null;
        EngineHost.SceneLoader = null;
        EngineHost.LevelsRequested.Clear();
        PlayerPrefs.DeleteAll();
    }

    public void Dispose() => EngineHost.Clear();

    /// <summary>A new object with the given components added in order.</summary>
    protected static GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    protected static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++) EngineHost.Frame(seconds);
    }
}
