using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
    public static string DataFolder;

    // Unity's state is one per process, so the tests run one after another. Preferences and log go to a folder of
    // their own, and the server stand-in runs on a free loopback port that HTTP_PROXY points the client at.
    [ModuleInitializer]
    internal static void Init()
    {
        DataFolder = UnityHost.DataFolder = Path.Combine(Path.GetTempPath(), "spin-wheel-tests-" + Environment.ProcessId);
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        GameServer.Start(port);
        Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + port);
        UnityHost.SceneBuilder = Scene.Build;
    }
}

/// <summary>A fresh scene on a fresh install, driven by the start's typed lines in real time.</summary>
public abstract class GameTest
{
    protected UI_Manager ui => UI_Manager.Instance;
    protected BidingConfiguration bids => BidingConfiguration.instance;
    protected TimeManager timer => TimeManager.instance;
    protected SoundManager sound => SoundManager.instance;

    protected GameTest()
    {
        foreach (var a in GameServer.Accounts)
        {
            a.wallet = a.id == "104" ? 5000 : 20;
            a.due = 0;
            a.bets.Clear();
        }
        PlayerPrefs.DeleteAll();
        UnityHost.QuitRequested = false;
        UnityHost.LoadScene(0);
        SetRound(45);
    }

    protected static GameServer.Account Account(string name) => GameServer.Accounts.Find(a => a.username == "GK" + name);

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
        Play(0.05f);
    }

    protected static void Play(float seconds)
    {
        float end = Time.time + seconds;
        while (Time.time < end) Frame();
    }

    protected static void PlayUntil(Func<bool> done, float seconds = 5)
    {
        float end = Time.time + seconds;
        while (!done())
        {
            if (Time.time > end) throw new TimeoutException("the game did not get there in time");
            Frame();
        }
    }

    static void Frame()
    {
        UnityHost.Frame();
        Thread.Sleep(10);
    }

    protected void Login(string name = "player1", string password = "secret1")
    {
        PlayUntil(() => ui.LoginPanel.activeSelf && !ui.splashScreen.activeSelf);
        Do("type Username " + name, "type Password " + password, "click APIManager LoginPlayer");
        PlayUntil(() => ui.MenuScreen.activeSelf && PlayerPrefs.GetString(DataFile.Lastresult) != "");
    }

    protected void OpenGame(int secondsLeft = 40)
    {
        SetRound(secondsLeft + 1);
        Login();
        Do("click UI_Manager AccessGamePanel");
        PlayUntil(() => ui.LastListRound.text != "");
        SetRound(secondsLeft);
    }

    /// <summary>Moves the round clock of both the server and the client, rather than wait whole rounds.</summary>
    protected void SetRound(int secondsLeft)
    {
        double now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0 % 60;
        GameServer.ClockOffset = TimeSpan.FromSeconds(120 - secondsLeft - now + 0.5);
        timer.SetTime(secondsLeft);
        Play(0.05f);
    }

    protected static string LastTen => string.Concat(GameServer.Rounds.Values.TakeLast(10).Select(r => r.number));
}
