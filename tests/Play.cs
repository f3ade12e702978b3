using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Example;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game the way the example does and plays its commands.</summary>
static class Play
{
    public static void Start(int width, int height, params string[] prefs)
    {
        UnityEngine.Random.InitState(7);
        PlayerPrefs.DeleteAll();
        Program.Start(width, height);
        foreach (string p in prefs)
            Program.Run("pref " + p);
    }

    public static void Run(params string[] commands)
    {
        foreach (string c in commands)
            Program.Run(c);
    }

    /// <summary>What the commands printed to standard output.</summary>
    public static string Out(params string[] commands) => Capture(false, () => Run(commands));

    /// <summary>What the commands logged to standard error.</summary>
    public static string Log(params string[] commands) => Capture(true, () => Run(commands));

    static string Capture(bool log, Action act)
    {
        TextWriter old = log ? Console.Error : Console.Out;
        var w = new StringWriter();
        if (log) Console.SetError(w); else Console.SetOut(w);
        try
        {
            act();
        }
        finally
        {
            if (log) Console.SetError(old); else Console.SetOut(old);
        }
        return w.ToString();
    }

    /// <summary>The menu after its first frame.</summary>
    public static Home Menu(params string[] prefs)
    {
        Start(1080, 1920, prefs);
        Run("frames 1");
        return Program.Find<Home>();
    }

    /// <summary>The ride scene just started, its countdown at 03.</summary>
    public static RoadMove Ride(params string[] prefs)
    {
        Menu(prefs);
        Run("tap Home.Play", "frames 5");
        return Program.Find<RoadMove>();
    }

    /// <summary>The ride with its countdown over.</summary>
    public static RoadMove Riding(params string[] prefs)
    {
        RoadMove rm = Ride(prefs);
        Run("seconds 4");
        return rm;
    }

    public static long Best(string board)
    {
        string shown = Capture(false, () => PlayGamesPlatform.Instance.ShowLeaderboardUI(board));
        return long.Parse(shown.Split("best ")[1]);
    }

    /// <summary>A score already on the board before the game reads it.</summary>
    public static void OnBoard(string board, long score)
    {
        PlayGamesPlatform.Instance.localUser.Authenticate(_ => { });
        PlayGamesPlatform.Instance.ReportScore(score, board, _ => { });
    }

    /// <summary>
    /// The settings panel of a scene's script: opens, toggles sound and music off and on (stored,
    /// sprite swapped, music stopped and started) and closes.
    /// </summary>
    public static void Settings(string script, GameObject panel, Button sound, Button music, AudioSource audio)
    {
        Run($"tap {script}.Setting");
        Assert.True(panel.activeSelf);
        Run($"tap {script}.SoundOnOffHandle");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("OnOffbtn[1]", sound.GetComponent<Image>().sprite.name);
        Run($"tap {script}.MusicOnOffHandle");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.False(audio.isPlaying);
        Run($"tap {script}.MusicOnOffHandle", $"tap {script}.SoundOnOffHandle");
        Assert.True(audio.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("OnOffbtn[0]", music.GetComponent<Image>().sprite.name);
        Run($"tap {script}.CloseSettingPanel");
        Assert.False(panel.activeSelf);
    }

    public static float Angle(float degrees) => (degrees + 540) % 360 - 180;
}

/// <summary>An HTTP proxy on this machine that answers every request 200, counting them.</summary>
sealed class LocalProxy : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly string old = Environment.GetEnvironmentVariable("http_proxy");
    public int Requests;

    public LocalProxy()
    {
        listener.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            using TcpClient client = await listener.AcceptTcpClientAsync();
            NetworkStream s = client.GetStream();
            await s.ReadAtLeastAsync(new byte[4096], 1);
            Requests++;
            await s.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
        }
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("http_proxy", old);
        listener.Stop();
    }
}
