/*
 * Each test boots a Game, sometimes with prefs seeded through Veteran or a lambda, and then acts
 * through Click, Run, Frames and Until as a player would. It checks saved values with Int and Str,
 * on-screen text with Text, and live objects through the game's singletons and Host.Objects. The
 * fixed random seed and the one-test-at-a-time setting let exact numbers, such as diamond
 * balances, be asserted.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// 每个工作一个短测试：像玩家一样通过启动器操作，检查工作的结果
public class JobTests
{
    // 已过第一关、不是第一次进来（无尽模式已解锁）
    static void Veteran(GameData d)
    {
        // These values are written before boot, so the launch treats the save as an existing
        // player's. The 600 diamonds equal the balance a fresh install gets in J1, so balance
        // checks start from the same figure either way.
        d.SetString("firstTime", "false");
        d.SetString("fristControl", "true");
        d.SetString("guideEndless", "true");
        d.SetString("NowPlayer", "Player0");
        d.SetInt("Player0", 1);
        d.SetInt("DiamondsNum", 600);
    }

    [Fact]
    public void J1_FirstLaunch()
    {
        // No seeding is done, so this run shows the first-launch defaults.
        using var g = new Game();
        // 场景在进度条到 100% 的那一帧切换（之前一帧已过 98%）
        Assert.InRange(g.Loading, 0.98f, 1f);
        Assert.Equal(600, Int("DiamondsNum"));
        Assert.Equal("Player0", Str("NowPlayer"));
        Assert.Equal(1, Int("Player0"));
        // The daily target is only bounded here, not pinned to one value.
        Assert.InRange(Int("targetPigNumDay"), 10, 39);
        Assert.Equal(1000, Int("targetPigNumWeek"));
        // The local board starts with 140 entries, the same row count that J14 finds on screen.
        Assert.Equal(140, LitJson.JsonMapper.ToObject(Str("localRankData")).Count);
        Assert.True(Open("LoginEveryDayDlg"));
        Assert.True(Open("MainDlg"));
        Assert.Equal("600", Text("DiamondsText"));
        Assert.Equal("1", Text("LevelNum"));
        Assert.Equal("0超越", Text("MaxScore"));
    }

    [Fact]
    public void J2_LevelRunToFinish()
    {
        using var g = new Game();
        // Level mode is started from the main dialog's button, unlike the Bottom button used for
        // endless runs.
        g.Click("MainDlg/StartBtn");
        Assert.True(Open("RunIngDlg"));
        g.Frames(600);
        Assert.True(Player.transform.position.z > 200);
        RunIngDlg rd = RunIngDlg.Instance;
        // The progress slider tracks score2 / 1525 to three decimals; for example, a score2 of
        // 762.5 shows as 0.5.
        Assert.Equal(Player.score2 / 1525f, rd.slider.value, 3);
        // 路段在前面回收再用：最早的一段不再是 1025
        float first = 0;
        // While waiting up to 6000 frames for the result dialog, first keeps the highest z the
        // front segment reached.
        Assert.True(g.Until(() => { first = System.Math.Max(first, Road.Instance.roadList[0].transform.position.z); return Open("ResultDlg"); }, 6000));
        Assert.True(first > 1025);
        Assert.Equal(0, Player.playerSpeed);
        Assert.True(Open("SuccessControl"));
        Assert.Equal(1, Int("nowCheckpointNum"));
        // The 120 extra frames give the finish sequence time to write its rewards before Player60
        // is read.
        g.Frames(120);
        Assert.Equal(1, Int("Player60"));
        Assert.Equal("true", Str("fristControl"));
    }

    [Fact]
    public void J3_EndlessRun()
    {
        // speedId 1 is seeded so the run starts on a higher tier; see the increaseNum4 check
        // below.
        using var g = new Game(d => { Veteran(d); d.SetInt("speedId", 1); });
        g.Click("Bottom/StartBtn");
        Assert.Equal("Endless", User.gameType);
        Assert.True(Open("RunIngDlg"));
        g.Frames(300);
        // 开场的三个对手被超越，分数就是超越数
        Assert.Equal(3, User.transcendNun);
        Assert.Equal(3, Player.score);
        // 对手在 AIPos 上出现，球没靠近时不动
        var far = Host.Objects.Select(o => o.GetComponent<AIPlayer>()).Where(a => a != null && a.gameObject.activeInHierarchy && a.transform.position.z > 1000).ToList();
        Assert.NotEmpty(far);
        float z = far[0].transform.position.z;
        g.Frames(60);
        Assert.Equal(z, far[0].transform.position.z);
        // 速度档位 1 从第 3 档起跑
        Assert.Equal(ConfigList.Instance.IncreaseSpeedConfig.GetInfo(3).PlayerSpeed, Player.increaseNum4);
        // 第二局：回收再用和新建的障碍都加上这一档的触发距离（20 + 3）
        g.Click("StopBtn");
        g.Click("ExitBtn");
        g.Click("Bottom/StartBtn");
        g.Frames(30);
        Assert.All(Host.Objects.Select(o => o.GetComponent<Obstacles>()).Where(o => o != null && o.gameObject.activeInHierarchy), o => Assert.Equal(23, o.distance));
    }

    /// <summary>
    /// Returns only active rivals, so dead or pooled-away ones do not count.
    /// </summary>
    static System.Collections.Generic.List<AIPlayer> Rivals() => Host.Objects.Select(o => o.GetComponent<AIPlayer>()).Where(a => a != null && a.gameObject.activeInHierarchy).ToList();

    [Fact]
    public void J4_SteerAndJump()
    {
        using var g = new Game(Veteran);
        g.Click("Bottom/StartBtn");
        // One drag of 100 moves the ball to x 1 and the camera to x 0.5, so the camera follows by
        // half.
        g.Run("drag 100");
        Assert.Equal(1, Player.Ball.transform.localPosition.x, 3);
        Assert.Equal(0.5f, Player.mCamera.transform.localPosition.x, 3);
        // Five more drags would go well past the edge; the ball has to stop at border, with 0.01
        // allowed for float error.
        for (int i = 0; i < 5; i++) g.Run("drag 100");
        Assert.True(Player.Ball.transform.localPosition.x <= Player.border + 0.01f);
        g.Run("drag -100");
        // The W key jumps: the ball is above 0 after 5 frames and back at exactly 0 after 120.
        g.Run("key W");
        g.Frames(5);
        Assert.True(Player.Ball.transform.localPosition.y > 0);
        g.Frames(120);
        Assert.Equal(0, Player.Ball.transform.localPosition.y);
        // 对手绕开正中的墙：球绕过无尽路段的第一堵，对手跟着过去，没有死在墙上
        g.Run("drag -100");
        // The nearest centre wall is the closest active object named "w" under Obstacles with
        // local x 0.
        float wz = Host.Objects.Where(o => o.name == "w" && o.activeInHierarchy && o.transform.parent.name == "Obstacles" && o.transform.localPosition.x == 0)
            .Min(o => o.transform.position.z);
        // The ball moves right 35 units before the wall and back left 10 units past it, so it
        // avoids the wall while rivals behind it meet the wall.
        g.Until(() => Player.transform.position.z > wz - 35);
        g.Run("drag 100");
        g.Until(() => Player.transform.position.z > wz + 10);
        g.Run("drag -100");
        var before = new System.Collections.Generic.HashSet<AIPlayer>();
        bool passed = false;
        // The assert inside the loop fails at once if any rival dies within 2 units of the wall's
        // z. passed only turns true for a rival that was seen alive before the wall and is later
        // seen alive after it.
        g.Until(() =>
        {
            foreach (AIPlayer a in Rivals())
            {
                float z = a.ball.transform.position.z;
                Assert.False(a.isDeath && System.Math.Abs(z - wz) < 2, "rival died on the centre wall at x " + a.ball.transform.position.x);
                if (!a.isDeath && z < wz - 2) before.Add(a);
                passed |= !a.isDeath && z > wz + 2 && before.Contains(a);
            }
            return passed;
        });
        Assert.True(passed);
    }

    [Fact]
    public void J5_Pickups()
    {
        using var g = new Game(Veteran);
        g.Click("MainDlg/StartBtn");
        float top = 0;
        // top keeps the highest speed reached up to z 235, the stretch where the start segment's
        // pickups lie.
        g.Until(() => { top = System.Math.Max(top, Player.playerSpeed); return Player.transform.position.z > 235; });
        // 起始路段：3 颗钻石和 1 个加速箱在中线上
        Assert.True(User.oneAddDiamonds >= 4);
        // 加速箱让球加速
        Assert.True(top > 26, "speed box gave no boost, top speed " + top);
        // 猪飞到计数上
        g.Frames(120);
        Assert.True(User.oneAddPig >= 1);
        // 第二局：回收再用的起始路段，钻石又都在
        g.Click("StopBtn");
        g.Click("ExitBtn");
        g.Click("MainDlg/StartBtn");
        // The second run only goes to z 131 and expects 3 diamonds, so the recycled start segment
        // must have put its diamonds back.
        g.Until(() => Player.transform.position.z > 131);
        Assert.True(User.oneAddDiamonds >= 3);
    }

    [Fact]
    public void J6_DeathAndRevive()
    {
        using var g = new Game();
        g.Click("MainDlg/StartBtn");
        // A hard steer to the side leads to a death, which Until must see.
        g.Run("drag 150");
        Assert.True(g.Until(() => Player.death));
        Assert.True(Player.score > 0);
        // The best score is saved at the moment of death, so it equals the run's score.
        Assert.Equal(Player.score, Int("maxScore"));
        Assert.True(Open("SiWang"));
        g.Frames(100);
        Assert.True(Open("InSituReviveDlg"));
        // lead records the guide list's size, to check after the revive that nothing was removed
        // from it.
        int lead = Road.Instance.road5List.Count;
        g.Click("ReviveBtn");
        // The revive needs a frame to take effect: death stays true in the same frame and is clear
        // two frames later.
        Assert.True(Player.death);
        g.Frames(2);
        Assert.False(Player.death);
        Assert.True(Open("RankNum"));
        // 复活查障碍用的是拷贝：引导路段的列表不变
        Assert.Equal(lead, Road.Instance.road5List.Count);
        float z = Player.Ball.transform.position.z;
        // Every obstacle within 50 units of the ball, in both lists, must be hidden so the revived
        // ball does not hit one at once.
        foreach (RoadPerfad r in Road.Instance.roadList.Concat(Road.Instance.road5List).Select(o => o.GetComponent<RoadPerfad>()))
            foreach (Transform t in r.Obstacles)
                if (System.Math.Abs(t.position.z - z) <= 50) Assert.False(t.gameObject.activeSelf, t.name);
        g.Frames(30);
        Assert.True(Player.Ball.transform.position.z > z);
        // 复活只有一次：再撞就是结算
        Assert.True(g.Until(() => Open("InSituReviveDlg") || Open("ResultDlg"), 6000));
        Assert.True(Open("FailControl"));
    }

    [Fact]
    public void J7_ResultBanksTheRun()
    {
        using var g = new Game(Veteran);
        g.Click("MainDlg/StartBtn");
        // 600 frames are run before the crash so that diamonds and pigs have been picked up.
        g.Frames(600);
        g.Run("drag 150");
        Assert.True(g.Until(() => Open("InSituReviveDlg")));
        // The run's totals are saved before giving up, because the result screen banks them.
        int gems = User.oneAddDiamonds, pigs = User.oneAddPig, score = Player.score;
        Assert.True(gems > 0 && pigs > 0);
        g.Click("GiveUpBtn");
        Assert.True(Open("ResultDlg") && Open("FailControl") && Open("TopBar/BackMainBtn"));
        Assert.Equal(600 + gems, Int("DiamondsNum"));
        Assert.Equal(score, Int("maxScore"));
        Assert.Equal(pigs, Int("pigNumDay"));
        Assert.Equal(pigs, Int("pigNumWeek"));
        // A score under 500 counts once in noFiveHundred.
        Assert.Equal(1, Int("noFiveHundred"));
        g.Frames(240);
        // 分数奖励：不满 500 米也给 (0 + 1) * 10
        Assert.Equal(0, Int("scoreReward"));
        Assert.Equal(600 + gems + 10, Int("DiamondsNum"));
        g.Click("FailBackBtn");
        Assert.True(Open("MainDlg"));
    }

    [Fact]
    public void J8_Pause()
    {
        using var g = new Game();
        g.Click("MainDlg/StartBtn");
        g.Frames(30);
        g.Click("StopBtn");
        // The pause sets timeScale to 0, so the player's z must not change during the next 30
        // frames.
        Assert.Equal(0, Time.timeScale);
        float z = Player.transform.position.z;
        g.Frames(30);
        Assert.Equal(z, Player.transform.position.z);
        g.Click("ContinueBtn");
        // Continue runs a countdown first; after 200 frames it is gone and time runs again.
        Assert.True(Open("CountDownAnim"));
        g.Frames(200);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Open("CountDownAnim"));
        Assert.True(Player.transform.position.z > z);
        g.Click("StopBtn");
        // Exiting from the pause menu has to put timeScale back to 1 before the main dialog opens.
        g.Click("ExitBtn");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Open("MainDlg"));
    }

    /// <summary>
    /// Counts the skins marked as owned in the inclusive range; for example, (0, 11) checks 12
    /// keys.
    /// </summary>
    static int Owned(int from, int to) => Enumerable.Range(from, to - from + 1).Count(i => Int("Player" + i) == 1);

    [Fact]
    public void J9_SkinShop()
    {
        using var g = new Game(Veteran);
        g.Click("RoleSkinBtn");
        Assert.True(Open("ShopDlg"));
        // 76 skin buttons are active at once across all shop pages.
        Assert.Equal(76, Host.Objects.Count(o => o.GetComponent<ShopPlayerBtn>() != null && o.activeInHierarchy));
        // 第一次进商店在第 0 页（高级球），翻到第 1 页（0..11）
        Assert.Equal(0, ShopDlg.Instance.pageIndex);
        // The ad button's state is checked one frame in: hidden on page 0, and shown once page 1
        // is open.
        g.Frames(1);
        Assert.False(Open("ShopDlg/AdBtn"));
        g.Run("drag -50");
        g.Frames(30);
        Assert.Equal(1, ShopDlg.Instance.pageIndex);
        Assert.True(Find("Player0").GetComponent<ShopPlayerBtn>().SelectOk.activeSelf);
        Assert.True(Open("ShopDlg/AdBtn"));
        int owned = Owned(0, 11);
        // The 400-diamond buy takes the Veteran balance from 600 down to 200.
        g.Click("PayBtn1");
        Assert.Equal(200, Int("DiamondsNum"));
        // The reveal dialog is stepped through with OK and Skip before the owned count goes up by
        // one.
        Assert.True(g.Until(() => Open("ShowNewInfo")));
        g.Frames(60);
        g.Click("OkBtn");
        g.Frames(130);
        g.Click("SkipBtn");
        Assert.Equal(owned + 1, Owned(0, 11));
        // 钻石不够
        g.Click("PayBtn1");
        Assert.True(Open("NotDiamonds"));
        Assert.Equal(200, Int("DiamondsNum"));
        // 看视频得 100 钻；奖励框能关掉
        g.Click("CloseBtn");
        g.Click("ShopDlg/AdBtn");
        g.Frames(60);
        // One ad gives 100 diamonds: 200 + 100 = 300.
        Assert.Equal(300, Int("DiamondsNum"));
        g.Click("OkBtn");
        g.Frames(130);
        g.Click("SkipBtn");
        Assert.False(Open("ShowNewInfo"));
    }

    [Fact]
    public void J10_DailyLogin()
    {
        using var g = new Game();
        Assert.True(Open("Day1/DayClaimBtn"));
        // The day-1 claim adds 100 to the fresh 600.
        g.Click("DayClaimBtn");
        Assert.Equal(700, Int("DiamondsNum"));
        Assert.Equal(1, Int("dayNmae0"));
        Assert.Equal(1, Int("DayTimeNum"));
        Assert.False(Open("LoginEveryDayDlg"));
        g.Frames(60);
        g.Click("OkBtn");
        // 同一天重启：不再弹出，不再给
        g.Restart();
        Assert.False(Open("LoginEveryDayDlg"));
        Assert.Equal(700, Int("DiamondsNum"));
        // 第二天：200 钻，顶栏跟着变；关掉后是看视频再送一个球，跳过就能离开
        GameData.Instance.SaveTime(System.DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        g.Restart();
        g.Click("Day2/DayClaimBtn");
        Assert.Equal("900", Text("TopBar/DiamondsText"));
        g.Frames(40);
        g.Click("OkBtn");
        Assert.True(Open("AdAgainBtn"));
        g.Frames(130);
        g.Click("SkipBtn");
        Assert.False(Open("ShowNewInfo"));
    }

    [Fact]
    public void J11_TimedGift()
    {
        // 领的时候是美国的格式，重启时手机换成德语：领取时间照样读对
        var culture = CultureInfo.CurrentCulture;
        // The culture is switched before launch so the claim time is written in US format; finally
        // puts the culture back for later tests.
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        try
        {
            using var g = new Game(Veteran);
            g.Click("GiftBtn");
            Assert.True(Open("ShowDouble"));
            g.Frames(60);
            // The doubled gift brings Veteran's 600 to 700 and moves the gift index to 2.
            g.Click("BtnDouble");
            g.Frames(60);
            Assert.Equal(700, Int("DiamondsNum"));
            Assert.Equal(2, Int("NowTimeIndx"));
            Assert.True(Open("Lock"));
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            g.Restart();
            Assert.True(Open("Lock"));
            // Accepts 00:09:00 through 00:10:00, so the countdown read back in German culture is
            // still within a minute of its start.
            Assert.Matches(@"^00:(09:[0-5]\d|10:00)$", Text("CountDownText"));
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void J12_VideoDiamonds()
    {
        using var g = new Game(Veteran);
        g.Click("BoxImgBtn");
        Assert.True(Open("CountDownAd"));
        // The ad box starts with 3 views; each watched view lowers adTimeNum by one and adds 100
        // diamonds.
        Assert.Equal("3", Text("TimeNum"));
        g.Click("CountDownAd/AdBtn");
        g.Frames(150);
        Assert.Equal(2, Int("adTimeNum"));
        g.Click("BtnOk");
        g.Frames(60);
        Assert.Equal(700, Int("DiamondsNum"));
        for (int i = 0; i < 2; i++)
        {
            g.Click("CountDownAd/AdBtn");
            g.Frames(150);
        }
        // With no views left, the no button opens the shortage dialog showing its out-of-views
        // text.
        Assert.Equal(0, Int("adTimeNum"));
        g.Click("AdBtnNo");
        Assert.True(Open("NotDiamonds"));
        Assert.Equal("明天再来！", Text("NotDiamonds/Text"));
    }

    [Fact]
    public void J13_PigGoals()
    {
        // Seeding today's date keeps the daily counters from being reset at boot, so pigNumDay
        // stays 6.
        using var g = new Game(d => { Veteran(d); d.SetString("time", Today); d.SetInt("pigNumDay", 6); });
        g.Click("PigInfoBtn");
        Assert.True(Open("PigInfoDlg"));
        // The first goal shows 5/5 even though 6 pigs are counted; the second shows 6/10, so it
        // cannot be claimed yet.
        Assert.Equal("5/5", Text("PigInfoItem0/HaveNum"));
        Assert.Equal("6/10", Text("PigInfoItem1/HaveNum"));
        Assert.False(Open("ClaimDay1"));
        g.Click("ClaimDay0");
        g.Frames(60);
        g.Click("OkBtn");
        g.Frames(60);
        Assert.True(GameData.Instance.GetBool("dayBool0", false));
        Assert.False(Open("ClaimDay0"));
        // Claiming the first goal adds 50: 600 to 650.
        Assert.Equal(650, Int("DiamondsNum"));
    }

    [Fact]
    public void J14_Rankings()
    {
        using var g = new Game(Veteran);
        // 先死一次：新的最好成绩上传到服务器
        g.Click("MainDlg/StartBtn");
        // One crash with GiveUp sets a new best score before the rankings are opened.
        g.Run("drag 150");
        Assert.True(g.Until(() => Open("InSituReviveDlg")));
        g.Click("GiveUpBtn");
        g.Click("FailBackBtn");
        g.Click("RankingsBtn");
        Assert.True(Open("RankingsDlg"));
        var rows = Host.Objects.Select(o => o.GetComponent<RankItem>()).Where(r => r != null && r.gameObject.activeInHierarchy).ToList();
        Assert.Equal(140, rows.Count);
        // Each score text ends with a suffix that is stripped before parsing; the rows must be in
        // descending order.
        Assert.Equal(rows.Select(r => int.Parse(r.Score.text.Replace("超越", ""))).OrderByDescending(s => s), rows.Select(r => int.Parse(r.Score.text.Replace("超越", ""))));
        // The shown rank is one-based, so the player's own row is rows[my - 1], which must be
        // highlighted and carry the saved nickname.
        int my = int.Parse(Text("MyRankIndex"));
        Assert.Equal(Str("myrankIndex"), my.ToString());
        Assert.True(rows[my - 1].Bg.activeSelf);
        Assert.Equal(Str("nickName"), rows[my - 1].NickName.text);
        // 世界排行：从服务器取一页
        g.Click("WorldRankBtn");
        // The list is captured before waiting, and Until then watches that same instance fill from
        // the server within 300 frames.
        var world = Find("RankingsDlg").GetComponent<RankingsDlg>()._rankData;
        Assert.True(g.Until(() => world.Count > 0, 300));
        Assert.Contains(world, r => r.nickName == Str("nickName") && r.score == Int("maxScore"));
    }

    [Fact]
    public void J15_Settings()
    {
        using var g = new Game();
        g.Click("SetUpBtn");
        Assert.True(Open("SetUpDlg"));
        g.Click("MusicBtn");
        Assert.Equal(1, Int("Music"));
        g.Click("SoundBtn");
        g.Frames(2);
        // Two frames after the sound toggle, every AudioSource on the audio manager must be
        // disabled; Reset turns them all back on and sets Music back to 0.
        Assert.All(Find("AudioManager").GetComponents<AudioSource>(), a => Assert.False(a.enabled));
        g.Click("ResetBtn");
        g.Frames(2);
        Assert.Equal(0, Int("Music"));
        Assert.True(Find("AudioManager").GetComponents<AudioSource>().All(a => a.enabled));
        // 震动关掉：跑过加速箱不震
        g.Click("ShockBtn");
        Assert.Equal(1, Int("Shock"));
        // Standard error is captured during the run so that any vibration message can be searched;
        // it is restored before the asserts.
        var err = System.Console.Error;
        var log = new System.IO.StringWriter();
        System.Console.SetError(log);
        g.Click("Bottom/StartBtn");
        g.Click("MainDlg/StartBtn");
        float top = 0;
        g.Until(() => { top = System.Math.Max(top, Player.playerSpeed); return Player.transform.position.z > 235; });
        System.Console.SetError(err);
        Assert.True(top > 26);
        Assert.DoesNotContain("vibrations", log.ToString());
        g.Click("StopBtn");
        g.Click("ExitBtn");
        // 天空颜色面板：选第 7 种，字变黑
        g.Click("TopBar/HelpBtn");
        Assert.True(Open("ChangeLightBtn"));
        // Choosing sky color 7 saves its index, and the asserts after it expect only one toggle
        // on.
        g.Click("LightBtn7");
        Assert.Equal(7, Int("NewSkyColor"));
        // 一组：只有一个勾，点已勾的不变
        Assert.Single(UI.Instance.ChangeLightBtnToggle, t => t.isOn);
        g.Click("LightBtn7");
        Assert.Equal(7, Int("NewSkyColor"));
        // A red channel of 0 on the diamond text is the sign that the text turned dark for this
        // sky.
        Assert.Equal(0, UI.Instance.DiamondsText.color.r);
    }

    [Fact]
    public void J16_RatingAndExit()
    {
        // endlessNum is seeded at 1, so the endless result below raises it to 2, the count at
        // which the rating button appears.
        using var g = new Game(d => { Veteran(d); d.SetInt("endlessNum", 1); });
        // 返回键：退出框暂停，关闭恢复
        g.Run("message ShowAdTool AndroidExitGame");
        Assert.True(Open("ExitGame"));
        Assert.Equal(0, Time.timeScale);
        g.Click("ExitGame/CloseBtn");
        Assert.Equal(1, Time.timeScale);
        // 评价（第二次无尽结算后回到主界面才有按钮）：送一个球，按钮不再出现
        g.Click("Bottom/StartBtn");
        g.Frames(600);
        g.Run("drag 150");
        Assert.True(g.Until(() => Open("InSituReviveDlg")));
        g.Click("GiveUpBtn");
        Assert.Equal(2, Int("endlessNum"));
        g.Frames(240);
        g.Click("EndlessBackBtn");
        g.Frames(15);
        Assert.True(Open("MainDlg/CommentBtn"));
        // 重启：主界面一出来就有
        g.Restart();
        g.Frames(15);
        Assert.True(Open("MainDlg/CommentBtn"));
        g.Click("MainDlg/CommentBtn");
        Assert.True(Open("CommentDlg"));
        int owned = Owned(0, 49);
        // Rating sets the comment flag and adds one owned skin among 0..49; the button then goes
        // away.
        g.Click("CommentDlg/CommentBtn");
        Assert.True(GameData.Instance.GetBool("comment", false));
        Assert.Equal(owned + 1, Owned(0, 49));
        Assert.False(Open("MainDlg/CommentBtn"));
        // 退出
        g.Run("message ShowAdTool AndroidExitGame");
        g.Click("ExitGameBtn");
        // The exit button only raises the host's quit flag.
        Assert.True(Host.QuitRequested);
    }

    /// <summary>
    /// Returns the moving part inside the segment's UpDown obstacle, to compare its local position
    /// across runs.
    /// </summary>
    static Transform UpDown(GameObject seg) => seg.transform.Find("Obstacles/UpDown").GetComponent<Obstacles>().obj.transform;

    [Fact]
    public void J17_MovingObstacles()
    {
        using var g = new Game(Veteran);
        g.Click("MainDlg/StartBtn");
        // road5List[1] is the segment whose moving obstacles are watched; a and b are their
        // positions before the player arrives.
        GameObject seg = Road.Instance.road5List[1];
        Obstacles open = seg.transform.Find("Obstacles/Open").GetComponent<Obstacles>();
        Vector3 a = UpDown(seg).localPosition, b = open.openObjList[0].localPosition;
        g.Until(() => Player.transform.position.z > seg.transform.position.z - 55);
        // Within 55 units of the segment, the moving wall must still be at its start position.
        Assert.Equal(a, UpDown(seg).localPosition);
        // 罗马柱在球到之前往两边开，球从正中过去
        g.Until(() => Player.transform.position.z > seg.transform.position.z);
        Assert.NotEqual(a, UpDown(seg).localPosition);
        Assert.True(open.openObjList[0].localPosition.x > b.x + 1);
        Assert.False(Player.death);
        // 右道上下动的墙：撞上就死
        g.Run("drag 150");
        // Steering right into the moving wall kills the ball, and the collision object must be a
        // WallFirst.
        Assert.True(g.Until(() => Player.death));
        Assert.NotNull(Player.Ball.GetComponent<PlayerCollision>().Obj.GetComponent<WallFirst>());
        // 第二局：回收再用的路段，动过的障碍回到原位
        Assert.True(g.Until(() => Open("InSituReviveDlg")));
        g.Click("GiveUpBtn");
        g.Click("FailBackBtn");
        g.Click("MainDlg/StartBtn");
        // After the second start, every guide segment's moving parts must be back at their start
        // positions.
        Assert.All(Road.Instance.road5List, r => Assert.Equal(a, UpDown(r).localPosition));
        Assert.All(Road.Instance.road5List, r => Assert.Equal(new Vector3(-3.2f, 0.4f, 0), r.transform.Find("Obstacles/Obstacles2").GetComponent<Obstacles2>().obj.transform.localPosition));
    }

    [Fact]
    public void J18_RestOfSurface()
    {
        using var g = new Game();
        UIMount.Instance.MountDlg(DlgId.ShopDlg);
        Assert.True(Open("ShopDlg"));
        g.Run("message ShowAdTool showFPS 1");
        g.Frames(60);
        // After 60 frames with the FPS display on, the shown rate must have moved off 0.00.
        Assert.NotEqual("0.00", Text("FPSText"));
        Assert.Contains("wenzi", Host.Labels);
        // 标签写的是 _name，不是物体的名字
        Find("wenzi").GetComponent<wenzi>()._name = "Runner3";
        g.Frames(1);
        Assert.Contains("Runner3", Host.Labels);
    }
}
