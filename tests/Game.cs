/*
 * Gives each test its own temporary folder for the prefs file, optionally seeds saved data before
 * boot, and then starts the game the way a player would and steps the host until the Game scene is
 * active. Tests drive the running game by passing command strings to Commands.Run. They read state
 * back through the static helpers. Restart saves and boots again over the same folder. Dispose
 * resets the host and deletes the folder, so each test must dispose its instance before the next
 * one starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 引擎是静态的：测试一个接一个跑
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 一次游戏：自己的临时存档文件夹，像玩家一样启动，跑到 Game 场景。
/// </summary>
public sealed class Game : IDisposable
{
    /// <summary>
    /// A fresh folder per instance keeps one test's saved data out of every other test's files.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("game").FullName;

    public Game(Action<GameData> before = null)
    {
        // The path is set before the seeding callback runs, so the values written by before go
        // into this test's file.
        PlayerPrefs.FilePath = Path.Combine(dir, "prefs.json");
        if (before != null)
        {
            before(GameData.Instance);
            // The seeded values are saved before Launch so that the boot reads them back from
            // disk.
            PlayerPrefs.Save();
        }
        Launch();
    }

    // 重启：存档写盘，进程里一次启动才有的状态清掉，再启动
    public void Restart()
    {
        PlayerPrefs.Save();
        Launch();
    }

    void Launch()
    {
        // Clearing the cached config singleton by reflection makes each launch load the tables
        // again.
        typeof(ConfigList).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // A fixed seed makes random rolls repeat from run to run.
        UnityEngine.Random.InitState(7);
        GameStart.Boot();
        Loading = 0;
        // Gives up after 600 steps, and the assert below then fails the test. Loading keeps the
        // highest slider value it saw, because the slider is gone once the scene has switched.
        for (int i = 0; i < 600 && SceneManager.GetActiveScene().name != "Game"; i++)
        {
            Host.Step();
            Slider s = Find("LoadingSlider")?.GetComponent<Slider>();
            if (s != null) Loading = Math.Max(Loading, s.value);
        }
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Frames(5);
    }

    // 加载进度条到过的最大值
    public float Loading { get; private set; }

    /// <summary>
    /// A command returns an empty string on success; any other text is its error, and the assert
    /// fails with that text.
    /// </summary>
    public void Run(string line) => Assert.Equal(string.Empty, Commands.Run(line));
    public void Frames(int n) => Run("frames " + n);
    public void Click(string name) => Run("click " + name);

    public static int Int(string key) => GameData.Instance.GetInt(key, 0);
    public static string Str(string key) => GameData.Instance.GetString(key, string.Empty);
    // "Parent/Name"：激活着的、上级叫 Parent 的物体
    public static GameObject Find(string path)
    {
        string[] p = path.Split('/');
        // Only the direct parent's name is checked. For example, "ShopDlg/AdBtn" matches an active
        // object named AdBtn whose parent is named ShopDlg. When several objects match, the last
        // one in Host.Objects wins.
        return Host.Objects.LastOrDefault(g => g.name == p[^1] && g.activeInHierarchy && (p.Length == 1 || g.transform.parent?.name == p[0]));
    }
    public static bool Open(string name) => Find(name) != null;
    public static string Text(string name) => Find(name).GetComponent<Text>().text;
    // UIMount.TimeInFo 存的日期串（月、日补零）
    public static string Today => DateTime.Now.ToString("yyyyMMdd");
    public static UserData User => UserData.Instance;
    public static PlayerControl Player => PlayerControl.Instance;

    // 跑到条件成立（最多 n 帧）
    public bool Until(Func<bool> done, int n = 3000)
    {
        // done is checked once more after the loop, so the result is false only if the condition
        // still fails after n steps.
        for (int i = 0; i < n && !done(); i++) Host.Step();
        return done();
    }

    public void Dispose()
    {
        Host.Reset();
        Directory.Delete(dir, true);
    }
}
