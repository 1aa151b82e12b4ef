using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using DoozyUI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the game's scenes through the host's builders and runs frames unpaced with a fixed time step.
/// </summary>
public sealed class Play : IDisposable
{
    public const float Step = 1f / 30f;

    private static int players;

    public GameServer.Server Server;

    /// <summary>The signed-in player's record on the server.</summary>
    public GameServer.Player Me
    {
        get { return Server.FindPlayer(Environment.GetEnvironmentVariable("PLAYER_ID")); }
    }

    /// <summary>The game against the server stand-in, started here on a free loopback port, as a new player.</summary>
    public static Play WithServer(GameServer.ServerSettings settings = null)
    {
        GameServer.Server server = new GameServer.Server();
        string url = server.Start(settings ?? new GameServer.ServerSettings());
        Environment.SetEnvironmentVariable("PLAYER_ID", "tester" + (++players));
        return new Play(url) { Server = server };
    }

    public Play(string serverUrl = null)
    {
        Engine.Reset();
        UIManager.Reset();
        typeof(Delegation).GetField("mDelegation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(InAppPurchaser).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(InAppPurchaser).GetField("m_StoreExtensionProvider", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GlobalVariables.gAT = string.Empty;
        Environment.SetEnvironmentVariable("GAME_SERVER", serverUrl ?? "http://127.0.0.1:" + FreePort());
        Environment.SetEnvironmentVariable("PLAYERPREFS", System.IO.Path.GetTempFileName());
        PlayerPrefs.Reload();
        Scenes.Start();
    }

    public static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(Step);
        }
    }

    /// <summary>Runs frames until no request is in flight: each reply is in and its handler has run.</summary>
    public void Settle()
    {
        Until(() => Engine.RequestsInFlight == 0);
    }

    /// <summary>Runs frames until the condition holds (requests get real time to come back); fails after 10 s.</summary>
    public void Until(Func<bool> condition)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(10);
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < end, "condition not reached");
            Engine.Step(Step);
            Thread.Sleep(1);
        }
    }

    public Notification Shown(string prefab)
    {
        Until(() => UIManager.Current != null && UIManager.Current.prefab == prefab);
        return UIManager.Current;
    }

    /// <summary>Signs in as a new player, chooses a name and runs until Main is up and its first requests are answered.</summary>
    public void ToMain(string name = "Neo")
    {
        Until(() => UIManager.VisibleElements.Contains("Nickname@Intro"));
        UnityEngine.Object.FindObjectOfType<IntroProcess>()._NICKNAME.text = name;
        UnityEngine.Object.FindObjectOfType<IntroProcess>().OnNicknameChange();
        Until(() => Engine.CurrentScene == "Main" && GameManager.Instance != null);
        Frames(2);
        Settle();
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Server != null)
        {
            Server.Stop();
        }
    }
}
