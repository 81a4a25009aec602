/*
 * Checks the rules that the jobs rely on: saved data surviving a restart, config tables, pool
 * reuse, the local board, the daily reset, speed tiers, shop pages, the gift countdown and the
 * speed-level step after a result. Each test boots a Game with seeded prefs, then calls game
 * methods directly or clicks through the UI, and checks saved values with Int and Str. Theory rows
 * give worked cases with exact inputs and expected outputs.
 */
using System;
using System.IO;
using System.Linq;
using JalveTia.Pool;
using UnityEngine;
using Xunit;
using static Game;

// 工作所依赖的规则、分支和出错路径
public class RuleTests
{
    [Fact]
    public void GameDataSurvivesRestart()
    {
        using var g = new Game(d => d.SetString("firstTime", "false"));
        // These values are written after boot, so only Restart's save can carry them over; both
        // the saved values and the user data loaded from them are checked.
        GameData.Instance.SetInt("DiamondsNum", 1234);
        GameData.Instance.SetString("NowPlayer", "Player5");
        GameData.Instance.SetInt("NowMaterialID", 5);
        GameData.Instance.SetBool("comment", true);
        g.Restart();
        Assert.Equal(1234, Int("DiamondsNum"));
        Assert.True(GameData.Instance.GetBool("comment", false));
        Assert.Equal("1234", Text("DiamondsText"));
        Assert.Equal("Player5", User.NowPlayer);
        Assert.Equal(5, User.NowMaterialID);
    }

    /// <summary>
    /// Counts the non-blank lines in a table file next to the test binary; each parsed table must
    /// have exactly this many entries.
    /// </summary>
    static int Rows(string table) => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Config", table + ".txt")).Count(l => l.Trim() != string.Empty);

    [Fact]
    public void TablesParsedAndFoundByIndex()
    {
        using var g = new Game();
        ConfigList c = ConfigList.Instance;
        Assert.Equal(Rows("RoleConfig"), c.RoleConfig._RoleConfigInfo.Count);
        // Lookups go by index: GetInfo(75) is the row named Player75.
        Assert.Equal("Player75", c.RoleConfig.GetInfo(75).Name);
        Assert.Equal("400", c.RoleConfig.GetInfo(3).Price);
        Assert.Equal(Rows("LevelConfig"), c.LevelConfig._LevelInfo.Count);
        Assert.Equal("白银", c.LevelConfig.GetInfo(1).Name);
        Assert.Equal(1000, c.LevelConfig.GetInfo(1).Score);
        Assert.Equal(Rows("LoginEveryDayConfig"), c.LoginEveryDayConfig._LoginEveryDayInfo.Count);
        Assert.Equal("Player", c.LoginEveryDayConfig.GetInfo(2).Type);
        Assert.Equal(200, c.LoginEveryDayConfig.GetInfo(1).Number);
        Assert.Equal(Rows("TimeRewardConfig"), c.TimeRewardConfig._TimeRewardInfo.Count);
        Assert.Equal(600, c.TimeRewardConfig.GetInfo(2).Time);
        Assert.Equal(60, c.TimeRewardConfig.GetInfo(2).Number);
        Assert.Equal(Rows("CheckpointConfig"), c.CheckpointConfig._CheckpointInfo.Count);
        Assert.Equal(2025, c.CheckpointConfig.GetInfo(1).Number);
        Assert.Equal(Rows("IncreaseSpeedConfig"), c.IncreaseSpeedConfig._IncreaseSpeedInfo.Count);
        IncreaseSpeedInfo s = c.IncreaseSpeedConfig.GetInfo(1);
        // A tuple compares all six fields in one assert; two of them are strings.
        Assert.Equal((600, 500, 400, 28, "0.4", "1.1"), (s.Distance, s.Distance1, s.Distance2, s.PlayerSpeed, s.JumpSpeed, s.Acceleration));
        Assert.Equal(Rows("RankingNameConfig"), c.RankingNameConfig._RankingNameInfo.Count);
        Assert.Equal("Runner3", c.RankingNameConfig.GetInfo(2).Name);
        // An index missing from the table throws instead of returning null.
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => c.RoleConfig.GetInfo(999));
    }

    [Fact]
    public void PooledUnitTakenRestoredOnceReused()
    {
        using var g = new Game();
        // The pool is a named singleton, with the road's jump effect as its template.
        Pool_CompList<JumpEffect> pool = Singletons.Get<Pool_Comp>("TestPool").getList<JumpEffect>();
        pool.setTemplate(Road.Instance.Tiao);
        JumpEffect a = pool.takeUnit();
        Assert.True(a.gameObject.activeSelf);
        a.restore();
        // The second restore must not put the unit back twice: the next take gives a back, and the
        // take after that gives a new unit.
        a.restore();
        Assert.False(a.gameObject.activeSelf);
        Assert.Same(a, pool.takeUnit());
        Assert.True(a.gameObject.activeSelf);
        // 只放回了一次：下一个是新的
        Assert.NotSame(a, pool.takeUnit());
    }

    [Fact]
    public void LocalBoardSortedOwnRankOneBased()
    {
        // A best score of 1000 puts the player first. Stored rankIndex values run from 0 to 139,
        // but myrankIndex is stored one-based.
        using var g = new Game(d => d.SetInt("maxScore", 1000));
        var board = User.localRankData;
        Assert.Equal(140, board.Count);
        Assert.Equal(board.Select(r => r.score).OrderByDescending(s => s), board.Select(r => r.score));
        Assert.Equal(Enumerable.Range(0, 140).Select(i => i.ToString()), board.Select(r => r.rankIndex));
        Assert.Equal("1", Str("myrankIndex"));
        Assert.Equal(1000, board[0].score);
        // 最后一名：存的是 140
        GameData.Instance.SetInt("maxScore", -1);
        GameData.Instance.SetString("localRankData", string.Empty);
        User.ChangeLocalRankData(20);
        Assert.Equal("140", Str("myrankIndex"));
        Assert.Equal(-1, User.localRankData[139].score);
        // 带回调：换掉的是自己那条旧记录（存的名次从 1 起），自己只出现一次
        GameData.Instance.SetInt("maxScore", 5000);
        // Called with a callback, the rebuild replaces the player's old entry: 5000 moves them to
        // first with one entry only.
        User.ChangeLocalRankData(20, 0, () => { });
        Assert.Single(User.localRankData, r => r.nickName == Str("nickName") && r.avatarID == Str("avatarID"));
        Assert.Equal(5000, User.localRankData[0].score);
        Assert.Equal("1", Str("myrankIndex"));
    }

    [Fact]
    public void DailyResetAgainstStoredDate()
    {
        // 同一天：不重置；签到已领（NextDay == DayTimeNum）就不弹
        using (var g = new Game(d => { d.SetString("time", Today); d.SetInt("adTimeNum", 1); d.SetInt("pigNumDay", 7); d.SetInt("NextDay", 2); d.SetInt("DayTimeNum", 2); }))
        {
            // Same date: the ad count and pig count keep their seeded values.
            Assert.Equal(1, Int("adTimeNum"));
            Assert.Equal(7, Int("pigNumDay"));
            Assert.False(Open("LoginEveryDayDlg"));
        }
        // 另一天：次数、每日目标重置，签到指向下一天并弹出
        using (var g = new Game(d => { d.SetString("time", "200011"); d.SetInt("adTimeNum", 1); d.SetInt("pigNumDay", 7); d.SetInt("dayBool0", 1); d.SetInt("DayTimeNum", 2); }))
        {
            // Another stored date: the ad views go back to 3, the pig count to 0 and the goal flag
            // to false, and NextDay becomes DayTimeNum + 1 = 3.
            Assert.Equal(3, Int("adTimeNum"));
            Assert.Equal(0, Int("pigNumDay"));
            Assert.False(GameData.Instance.GetBool("dayBool0", true));
            Assert.Equal(3, Int("NextDay"));
            Assert.Equal(Today, Str("time"));
            Assert.True(Open("LoginEveryDayDlg"));
        }
    }

    [Theory]
    [InlineData(0, 650, 2)]
    [InlineData(1, 0, 3)]
    [InlineData(2, 1300, 6)]
    [InlineData(2, 100000, 12)]
    public void IncreaseSpeedTierPerSpeedId(int speedId, int score, int tier)
    {
        using var g = new Game();
        User.speedId = speedId;
        Player.score = score;
        Player.IncreaseSpeed();
        Assert.Equal(tier, Player.increaseId);
        // The speed applied must be the chosen tier's configured PlayerSpeed.
        Assert.Equal(ConfigList.Instance.IncreaseSpeedConfig.GetInfo(tier).PlayerSpeed, Player.increaseNum4);
    }

    // 每页的范围：页里只剩一个没有的球，抽中的就是它
    [Theory]
    [InlineData(0, 48, 59)]
    [InlineData(1, 0, 11)]
    [InlineData(4, 36, 47)]
    [InlineData(5, 64, 75)]
    public void ShopPageRange(int page, int from, int to)
    {
        // left is the only unowned skin on the page; for example, page 4 with from 36 gives
        // Player40.
        int left = from + page;
        using var g = new Game(d =>
        {
            d.SetString("firstTime", "false");
            d.SetInt("DiamondsNum", 1000);
            for (int i = from; i <= to; i++) d.SetInt("Player" + i, i == left ? 0 : 1);
        });
        g.Click("RoleSkinBtn");
        ShopDlg.Instance.pageIndex = page;
        // A random buy at 400 takes 1000 down to 600. The wheel gets up to 1200 frames to stop; it
        // must then be idle, with the only unowned skin both bought and equipped.
        ShopDlg.Instance.RandomPlayer(400);
        Assert.Equal(600, Int("DiamondsNum"));
        Assert.True(g.Until(() => Int("Player" + left) == 1, 1200));
        Assert.False(ShopDlg.Instance.RotaryTable.operation);
        Assert.Equal("Player" + left, Str("NowPlayer"));
    }

    [Fact]
    public void ShopTooFewDiamondsOrPageDone()
    {
        // 399 is one diamond short of the 400 price, and every skin on page 1 (0..11) is already
        // owned.
        using var g = new Game(d => { d.SetString("firstTime", "false"); d.SetInt("DiamondsNum", 399); for (int i = 0; i < 12; i++) d.SetInt("Player" + i, 1); });
        g.Click("RoleSkinBtn");
        g.Run("drag -50");
        g.Frames(2);
        g.Click("PayBtn1");
        Assert.True(Open("NotDiamonds"));
        Assert.Equal("钻石不足！", Text("NotDiamonds/Text"));
        Assert.Equal(399, Int("DiamondsNum"));
        g.Click("NotDiamonds/CloseBtn");
        // 钻石够，但这一页都有了：不扣钻石
        GameData.Instance.SetInt("DiamondsNum", 400);
        g.Click("PayBtn1");
        Assert.Equal("该页角色已经解锁完!", Text("NotDiamonds/Text"));
        Assert.Equal(400, Int("DiamondsNum"));
        Assert.False(ShopDlg.Instance.RotaryTable.operation);
    }

    /// <summary>
    /// The time is written in invariant culture, so the parse at boot does not depend on the test
    /// machine's culture.
    /// </summary>
    static string Ago(int seconds) => DateTime.Now.AddSeconds(-seconds).ToString(System.Globalization.CultureInfo.InvariantCulture);

    [Fact]
    public void CountDownTiersAndRestore()
    {
        // 第 3 档领过 100 秒：倒计时从 1200 - 100 继续
        using (var g = new Game(d => { d.SetString("firstTime", "false"); d.SetInt("NowTimeIndx", 3); d.SetString("ShowTime", "true"); d.SetString("ReceiveTime", Ago(100)); }))
        {
            Assert.True(Open("Lock"));
            // 1200 - 100 = 1100 seconds is 00:18:20; 18:19 is allowed in case a second passes
            // during boot.
            Assert.Matches("^00:18:(19|20)$", Text("CountDownText"));
        }
        // 时间早就到了：可以领，付这一档的数量，下一档开始
        using (var g = new Game(d => { d.SetString("firstTime", "false"); d.SetInt("NowTimeIndx", 3); d.SetString("ShowTime", "true"); d.SetString("ReceiveTime", Ago(5000)); }))
        {
            Assert.True(Open("Unlocked"));
            g.Click("GiftBtn");
            g.Frames(60);
            // Tier 3 pays X80 and moves the index to 4, and the countdown is shown again.
            Assert.Equal("X80", Text("Diamonds/DiamondsText"));
            Assert.Equal(4, Int("NowTimeIndx"));
            Assert.Equal("true", Str("ShowTime"));
        }
        // 最后一档之后一直是第 7 档
        using (var g = new Game(d => { d.SetString("firstTime", "false"); d.SetInt("NowTimeIndx", 7); d.SetString("ShowTime", "false"); d.SetString("ReceiveTime", Ago(99999)); }))
        {
            g.Click("GiftBtn");
            // Claiming at index 7 leaves the index at 7.
            Assert.Equal(7, Int("NowTimeIndx"));
        }
    }

    [Theory]
    [InlineData(0, 0, 600, 1, 0)]
    [InlineData(1, 0, 550, 1, 0)]
    [InlineData(1, 2, 100, 0, 0)]
    [InlineData(2, 2, 100, 1, 0)]
    [InlineData(2, 1, 100, 2, 2)]
    public void JudgeSpeedIdStepUpAndBack(int speedId, int under500, int score, int newSpeedId, int newUnder500)
    {
        using var g = new Game(d => { d.SetInt("speedId", speedId); d.SetInt("noFiveHundred", under500); });
        Player.score = score;
        // Takes the first ResultDlg component found in Host.Objects and calls JudgeSpeedId on it
        // directly, without playing a run.
        Host.Objects.Select(o => o.GetComponent<ResultDlg>()).First(r => r != null).JudgeSpeedId();
        Assert.Equal(newSpeedId, Int("speedId"));
        Assert.Equal(newSpeedId, User.speedId);
        Assert.Equal(newUnder500, Int("noFiveHundred"));
    }
}
