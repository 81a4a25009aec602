using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using GameServer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 启动：开游戏服务器的替身（本机回环），注册两个场景，加载 "Loading"（它的 AsyncLoadScene 再加载 "Game"）。
/// </summary>
public static class GameStart
{
    public static RankServer Server;

    public static void Boot()
    {
        Host.Reset();
        if (Server == null)
        {
            Server = new RankServer();
        }
        Host.RegisterScene("Loading", Scenes.Loading);
        Host.RegisterScene("Game", Scenes.Game);
        Host.LoadScene("Loading");
    }
}

/// <summary>
/// 玩家的命令，一行一条：frames N、click NAME、drag DX、key K N、message OBJ METHOD [ARG]、show。
/// </summary>
public static class Commands
{
    public static string Run(string line)
    {
        string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0)
        {
            return string.Empty;
        }
        switch (a[0])
        {
            case "frames":
                Frames(int.Parse(a[1]));
                return string.Empty;
            case "click":
                return Click(a[1]);
            case "drag":
                float dx = float.Parse(a[1], CultureInfo.InvariantCulture);
                Host.SetTouch(new Vector2(dx, 0));
                Swipe(dx);
                Frames(1);
                return string.Empty;
            case "key":
                Host.SetKeys((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
                Frames(a.Length > 2 ? int.Parse(a[2]) : 1);
                Host.SetKeys();
                return string.Empty;
            case "message":
                GameObject go = GameObject.Find(a[1]);
                if (go == null)
                {
                    return "no active object " + a[1];
                }
                go.SendMessage(a[2], a.Length > 3 ? string.Join(" ", a.Skip(3)) : null);
                return string.Empty;
            case "show":
                return Show();
            default:
                return "unknown command: " + a[0];
        }
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n && !Host.QuitRequested; i++)
        {
            Host.Step();
        }
    }

    // 点一下叫这个名字的、激活着的控件；"Parent/Name" 限定它的上级。同名的取最后创建的（画在最上面）
    static string Click(string path)
    {
        string[] p = path.Split('/');
        GameObject hit = null;
        foreach (GameObject go in Host.Objects)
        {
            if (go.name != p[p.Length - 1] || !go.activeInHierarchy || !IsControl(go))
            {
                continue;
            }
            Transform t = go.transform.parent;
            for (int i = p.Length - 2; i >= 0 && t != null; t = t.parent)
            {
                if (t.name == p[i]) i--;
                if (i < 0) hit = go;
            }
            if (p.Length == 1) hit = go;
        }
        if (hit == null)
        {
            return "no active control " + path;
        }
        var e = new PointerEventData();
        foreach (IPointerDownHandler h in hit.GetComponents<IPointerDownHandler>()) h.OnPointerDown(e);
        foreach (IPointerUpHandler h in hit.GetComponents<IPointerUpHandler>()) h.OnPointerUp(e);
        foreach (IPointerClickHandler h in hit.GetComponents<IPointerClickHandler>()) h.OnPointerClick(e);
        return string.Empty;
    }

    // 手指划过打开着的滚动视图（商店）：事件系统的开始拖动、ScrollRect 跟着手指移动、结束拖动
    static void Swipe(float dx)
    {
        foreach (GameObject go in Host.Objects)
        {
            ScrollRect sr = go.GetComponent<ScrollRect>();
            if (sr == null || !sr.isActiveAndEnabled) continue;
            var e = new PointerEventData { delta = new Vector2(dx, 0) };
            foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(e);
            sr.horizontalNormalizedPosition = Mathf.Clamp(sr.horizontalNormalizedPosition - dx / Screen.width, 0, 1);
            foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(e);
        }
    }

    static bool IsControl(GameObject go)
    {
        foreach (Behaviour b in go.GetComponents<Behaviour>())
        {
            if (b.enabled && (b is IPointerDownHandler || b is IPointerClickHandler)) return true;
        }
        return false;
    }

    // 屏幕上的东西：打开的界面、文字、按钮、GUI 标签、球的状态
    static string Show()
    {
        var sb = new StringBuilder();
        sb.AppendLine("scene: " + SceneManager.GetActiveScene().name);
        UI ui = UI.Instance;
        if (ui != null && ui)
        {
            var open = ui.DlgList.Where(d => d.activeInHierarchy).Select(d => d.name).ToList();
            foreach (GameObject p in new[] { ui.LoginEveryDayDlg, ui.countDownAd, ui.showDouble, ui.ShowNewInfo, ui.ShowLvAddDlg, ui.LeveInfoDlg,
                ui.FirstHelp, ui.GuideEndlessDlg, ui.commentDlg, ui.ExitGame, ui.NotDiamonds, ui.StotDlg, ui.ChangeLightBtn })
            {
                if (p.activeInHierarchy) open.Add(p.name);
            }
            sb.AppendLine("dialogs: " + string.Join(", ", open));
        }
        var texts = new List<string>();
        var controls = new List<string>();
        foreach (GameObject go in Host.Objects)
        {
            if (!go.activeInHierarchy) continue;
            Text t = go.GetComponent<Text>();
            if (t != null && t.enabled && t.text != string.Empty) texts.Add(go.transform.parent.name + "/" + go.name + "=" + t.text);
            TextMesh tm = go.GetComponent<TextMesh>();
            if (tm != null && tm.text != string.Empty) texts.Add(go.transform.parent?.name + "/" + go.name + "=" + tm.text);
            Toggle tg = go.GetComponent<Toggle>();
            if (tg != null) controls.Add(go.name + (tg.isOn ? "[x]" : "[ ]"));
            else if (IsControl(go)) controls.Add(go.name);
        }
        sb.AppendLine("texts: " + string.Join(" | ", texts));
        sb.AppendLine("controls: " + string.Join(" ", controls));
        if (Host.Labels.Count > 0) sb.AppendLine("labels: " + string.Join(" | ", Host.Labels));
        PlayerControl pc = PlayerControl.Instance;
        if (pc != null && pc && UserData.Instance != null)
        {
            Vector3 b = pc.Ball.transform.position;
            UserData ud = UserData.Instance;
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture,
                "ball: pos=({0:0.##},{1:0.##},{2:0.##}) speed={3:0.##} score={4} distance={5} dead={6} diamonds={7}+{8} pigs={9}+{10} level={11} mode={12} timeScale={13}",
                b.x, b.y, b.z, pc.playerSpeed, pc.score, pc.score2, pc.death, GameData.Instance.GetInt("DiamondsNum", 0), ud.oneAddDiamonds,
                ud.pigNumDay, ud.oneAddPig, ud.nowCheckpointNum + 1, ud.gameType, Time.timeScale));
        }
        return sb.ToString().TrimEnd();
    }
}

public static class Program
{
    // 存档文件：第一个参数，或环境变量 GAME_PREFS，否则当前目录下的 playerprefs.json
    public static void Main(string[] args)
    {
        string prefs = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_PREFS");
        if (!string.IsNullOrEmpty(prefs))
        {
            PlayerPrefs.FilePath = prefs;
        }
        GameStart.Boot();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit")
            {
                break;
            }
            string output = Commands.Run(line);
            if (output != string.Empty)
            {
                Console.WriteLine(output);
            }
        }
        PlayerPrefs.Save();
        GameStart.Server.Dispose();
    }
}
