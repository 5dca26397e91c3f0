using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The online backup and the usage counters against the server stand-in (stubs/Server),
/// started on a free loopback port with the README's command before these tests and stopped after
/// them.</summary>
public class BackupTests : EngineTestBase, IClassFixture<BackupTests.Server>
{
    /// <summary>
    /// The file name carries the process id, so test runs in separate processes never share the
    /// server's data file.
    /// </summary>
    static readonly string Data = Path.Combine(Path.GetTempPath(), "boxing-server-" + Environment.ProcessId + ".json");
    static string Url;
    static readonly HttpClient Http = new HttpClient();
    /// <summary>
    /// Every post from the test is sent under this id. The read-back checks only match if the
    /// backup components send the same id.
    /// </summary>
    static readonly string Device = new AndroidJavaClass("android.provider.Settings$Secure").CallStatic<string>("getString", null, "android_id");

    public BackupTests(Server server)
    {
        Url = server.Url;
        // xUnit builds a new instance for each test, so the data file is deleted before every
        // test.
        File.Delete(Data);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void FirstStartRestoresTheBackupLaterStartUpdatesIt(bool kb)
    {
        string v = kb ? "KB" : "";
        Post("Insert" + v, "Gold/70/Perks/3/Hidden/9/");  // this device's backup from an earlier install
        PlayerPrefs.SetInt("Gold", 5);
        var (go, dl) = Backup(kb, false);
        Until(() => !dl.activeSelf);
        Assert.Equal(70, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(3, PlayerPrefs.GetInt("Perks"));
        // Hidden is not in PlayerPrefStrings, so the restore must skip it.
        Assert.False(PlayerPrefs.HasKey("Hidden"));
        Assert.True(go.GetComponent<FirstTimeStartGame>().enabled);
        // The other variant's store must stay empty. KB and plain backups are kept apart.
        Assert.Equal("", Post(kb ? "Download" : "DownloadKB"));

        PlayerPrefs.SetInt("Gold", 80);
        // Stands for a restart: the scene is cleared while PlayerPrefs stay.
        EngineHost.Clear();
        Backup(kb, false);
        // The upload is key/value/ for each PlayerPrefStrings entry, in list order. The missing
        // BoostPool is sent as 0, and Hidden is dropped.
        Until(() => Post("Download" + v) == "Gold/80/Perks/3/BoostPool/0/");
    }

    [Theory, InlineData(false), InlineData(true)]
    public void FullVersionGetsItsBonusOnceAndUploadsIt(bool kb)
    {
        PlayerPrefs.SetInt("Gold", 10);
        var (go, dl) = Backup(kb, true);
        // The full-version bonus on 10 gold: 10 + 100 = 110 gold, plus 5 perks and 10 BoostPool.
        Until(() => Post(kb ? "DownloadKB" : "Download") == "Gold/110/Perks/5/BoostPool/10/");
        Assert.Equal(110, PlayerPrefs.GetInt("Gold"));
        Assert.False(go.GetComponent<FirstTimeStartGame>().enabled);

        EngineHost.Clear();
        (_, dl) = Backup(kb, true);
        // Run, not Until, because this checks that nothing happens. No download runs and the gold
        // stays 110, not 210.
        Run(0.5);
        Assert.False(dl.activeSelf);
        Assert.Equal(110, PlayerPrefs.GetInt("Gold"));
    }

    // The server down, then a registration whose download fails: the game starts without the
    // backup, nothing is granted or marked done, and the next start restores the backup.
    [Theory, InlineData(false), InlineData(true)]
    public void AFailedFirstStartLeavesTheBackupForTheNextStart(bool kb)
    {
        string v = kb ? "KB" : "";
        Post("Insert" + v, "Gold/70/Perks/3/");
        PlayerPrefs.SetInt("Gold", 5);
        // There are two failures here: nothing listening on a freed port, and a server that takes
        // only the registration.
        foreach (string url in new[] { "http://127.0.0.1:" + FreePort() + "/", RegistrationOnlyServer() })
        {
            var (go, dl) = Backup(kb, true, url);
            Until(() => !dl.activeSelf);
            Assert.True(go.GetComponent<FirstTimeStartGame>().enabled);
            // FirstTimeUpload still 0 means the first start was not marked done.
            Assert.Equal((5, 0), (PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("FirstTimeUpload")));
            EngineHost.Clear();
        }
        Backup(kb, true);
        // The backup is restored, then the bonus is added to it: 70 + 100 = 170 gold and 3 + 5 = 8
        // perks. The local 5 gold is lost.
        Until(() => Post("Download" + v) == "Gold/170/Perks/8/BoostPool/10/");
    }

    [Fact]
    public void TapsAreUploadedAddedToTheTotalsAndCleared()
    {
        Tap("QuickFight", 2);
        Tap("Store", 1);
        Tracking(Url);
        Until(() => PlayerPrefs.GetInt("QuickFight") == 0);
        Assert.Equal(0, PlayerPrefs.GetInt("Store"));
        Tap("QuickFight", 1);
        EngineHost.Clear();
        // The second start sends one more QuickFight tap, so the server total becomes 2 + 1.
        Tracking(Url);
        Until(() => PlayerPrefs.GetInt("QuickFight") == 0);
        Assert.Equal(3, Total("QickFight"));
        Assert.Equal(1, Total("Store"));
    }

    [Fact]
    public void CountersAreKeptWhenTheServerIsDownAndSentNextTime()
    {
        Tap("Train", 2);
        Tracking("http://127.0.0.1:" + FreePort() + "/");
        // With no server, the counter must survive a second of frames unchanged.
        Run(1);
        Assert.Equal(2, PlayerPrefs.GetInt("Train"));
        EngineHost.Clear();
        Tracking(Url);
        Until(() => PlayerPrefs.GetInt("Train") == 0);
        Assert.Equal(2, Total("Train"));
    }

    static (GameObject, GameObject) Backup(bool kb, bool full, string url = null)
    {
        var dl = new GameObject("Downloading");
        var go = new GameObject("AndroidID");
        // Built inactive so every field is set before the components wake at SetActive(true).
        go.SetActive(false);
        // dynamic lets the same field assignments serve either component type.
        dynamic id = go.AddComponent(kb ? typeof(AndroidIDKB) : typeof(AndroidID));
        // Starts disabled, so the tests can tell whether the backup enabled it.
        go.AddComponent<FirstTimeStartGame>().enabled = false;
        id.DownloadingGO = dl;
        id.FullVersionBool = full;
        id.ServerURL = url ?? Url;
        id.PlayerPrefStrings = new List<string> { "Gold", "Perks", "BoostPool" };
        go.SetActive(true);
        return (go, dl);
    }

    static void Tracking(string url)
    {
        var go = new GameObject("Tracking");
        go.SetActive(false);
        go.AddComponent<UpdateTracking>().ServerURL = url;
        go.SetActive(true);
    }

    static void Tap(string key, int times)
    {
        var button = new GameObject(key).AddComponent<TrackPlayerScene>();
        button.ClickedONString = key;
        for (int i = 0; i < times; i++) button.TrackData();
    }

    static string Post(string page, string progress = null)
    {
        var form = new Dictionary<string, string> { ["DeviceID"] = Device };
        if (progress != null) form["GameProgress"] = progress;
        return Http.PostAsync(Url + page + ".php", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
    }

    static long Total(string key) => JsonDocument.Parse(File.ReadAllText(Data)).RootElement.GetProperty("Totals").GetProperty(key).GetInt64();

    static void Run(double seconds)
    {
        // Each frame advances 0.02 s of game time per 10 ms real sleep.
        for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(10)) EngineHost.Frame(0.02f);
    }

    static void Until(Func<bool> done)
    {
        // Gives up after 10 real seconds.
        for (var end = DateTime.Now.AddSeconds(10); !done(); Thread.Sleep(10))
        {
            Assert.True(DateTime.Now < end, "timed out");
            EngineHost.Frame(0.02f);
        }
    }

    // Takes the registration and fails every other request.
    static string RegistrationOnlyServer()
    {
        string url = "http://127.0.0.1:" + FreePort() + "/";
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                var c = listener.GetContext();
                // Only paths starting with /Insert succeed; everything else gets 503.
                c.Response.StatusCode = c.Request.Url.AbsolutePath.StartsWith("/Insert") ? 200 : 503;
                c.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return url;
    }

    static int FreePort()
    {
        // Port 0 makes the OS pick a free port, and Stop releases it for the caller.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public sealed class Server : IDisposable
    {
        readonly Process process;
        public readonly string Url;

        public Server()
        {
            // Walks up to the folder holding BoxingGame.slnx. TrimEnd makes each GetDirectoryName
            // step go up one level.
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "BoxingGame.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            int port = FreePort();
            process = new Process { StartInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, ArgumentList = { "run", "--project", Path.Combine(root, "stubs/Server"), "--", port.ToString(), Data } } };
            var up = new ManualResetEventSlim();
            process.OutputDataReceived += (_, e) => { if (e.Data?.StartsWith("Stand-in") == true) up.Set(); };
            process.Start();
            process.BeginOutputReadLine();
            Url = "http://127.0.0.1:" + port + "/";
            // The long wait leaves room for dotnet run to build the project first.
            if (up.Wait(TimeSpan.FromSeconds(120))) return;
            // Kills the process so it does not outlive a failed start.
            Dispose();
            throw new Exception("server stand-in did not start");
        }

        public void Dispose()
        {
            // Kill(true) takes the whole tree, including the server that dotnet run starts as a
            // child.
            process.Kill(true);
            File.Delete(Data);
        }
    }
}
