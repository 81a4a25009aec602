using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 场景 "Game" 的界面：UI 和 DlgId 顺序的九个界面、弹框、底部按钮、对象池。
/// 每个按钮接到它的处理函数（按名字分派的 onBtnLisenter / OnToggleClick，或它自己的 public 方法）。
/// </summary>
public static partial class Scenes
{
    static UI BuildUi(UserData ud, PlayerControl pc, PlayerCollision collision, AIManager aiManager)
    {
        var uiGo = Go("UI");
        UI ui = Add<UI>(uiGo);
        ui.playerControl = pc;

        // 底部的五个页签（一个 ToggleGroup），中间的是开始
        var bottom = Go("Bottom", uiGo);
        Add<Bottom>(bottom);
        Anim(bottom, 0.5f, "BottomAnim");
        ToggleGroup group = Add<ToggleGroup>(bottom);
        string[] tabs = { "RoleSkinBtn", "RankingsBtn", "StartBtn", "SetUpBtn", "HelpBtn" };
        ui.BottomToggleList = L(5, i => Tog(tabs[i], bottom, ui.OnToggleClick, i == 2, group));
        ui.BottomList = ui.BottomToggleList.ConvertAll(t => t.gameObject);
        ui.BottomList3 = new List<Image> { Img("Image", ui.BottomList[3]), Img("Image", ui.BottomList[1]), Img("Image", ui.BottomList[4]) };
        ui.SetUpBtn = ui.BottomList[3];
        GameObject start = ui.BottomList[2];
        ui.lockBig = Go("lockBig", start);
        ui.lockNormal = Go("lockNormal", start);
        ui.noLockBig = Go("noLockBig", start);
        ui.noLockNormal = Go("noLockNormal", start);
        ui.StartBtnCheckmark = Img("Checkmark", start);
        ui.Bottom = bottom;

        // 顶部：钻石、版本号、返回按钮、天空颜色面板的开关（名字是 HelpBtn，UI.onBtnLisenter）
        var top = Go("TopBar", uiGo);
        ui.DiamondsText = Txt("DiamondsText", top);
        ui.Version = Txt("Version", top);
        ui.BackMainBtn = BtnN("BackMainBtn", top, ui.onBtnLisenter, false).gameObject;
        ui.allBackMainBtn = Btn("AllBackMainBtn", top, ui.AllBackMainBtn, false).gameObject;
        BtnN("HelpBtn", top, ui.onBtnLisenter);
        ui.ChangeSkyImg = Gos(top, "SkyImg0", "SkyImg1");
        ui.ChangeLightBtn = Go("ChangeLightBtn", uiGo);
        ToggleGroup lights = Add<ToggleGroup>(ui.ChangeLightBtn);
        ui.ChangeLightBtnToggle = L(8, i => Tog("LightBtn" + i, ui.ChangeLightBtn, ui.OnToggleChangeLight, false, lights));

        // 九个界面，DlgId 的顺序
        List<GameObject> dlg = L(9, i => Go(((DlgId)i).ToString(), uiGo, false));
        ui.DlgList = dlg;

        // 弹框
        ui.LoginEveryDayDlg = Go("LoginEveryDayDlg", uiGo, false);
        ui.countDownAd = Go("CountDownAd", uiGo, false);
        ui.showDouble = Go("ShowDouble", uiGo, false);
        ui.ShowNewInfo = Go("ShowNewInfo", uiGo, false);
        ui.ShowLvAddDlg = Go("ShowLvAddDlg", uiGo, false);
        ui.LeveInfoDlg = Go("LeveInfoDlg", uiGo, false);
        ui.FirstHelp = Go("FirstHelp", uiGo, false);
        ui.GuideEndlessDlg = Go("GuideEndlessDlg", uiGo, false);
        ui.douYinTiShiObj = Go("DouYinTiShi", uiGo, false);
        ui.ConformingBuyAmin = Go("ConformingBuyAmin", uiGo, false);
        ui.commentDlg = Go("CommentDlg", uiGo, false);
        ui.ExitGame = Go("ExitGame", uiGo, false);
        ui.NotDiamonds = Go("NotDiamonds", uiGo, false);
        ui.objFPS = Go("FPS", uiGo, false);
        ui.Imge = new List<Sprite>();
        ui.BottomToggleList2 = new List<GameObject>();

        // 主界面
        GameObject main = dlg[0];
        MainDlg md = Add<MainDlg>(main);
        Add<OnButtonPressed>(Go("StartBtn", main));
        ui.maxScore = Txt("MaxScore", main);
        md.nowCheckpointNumText = Txt("LevelNum", main);
        var pig = Go("PigImage", main);
        md.pigImageAnim = Anim(pig, 0.5f, "PigImageAnim");
        BtnN("PigInfoBtn", pig, md.onBtnLisenter);
        md.pigNumDay = Txt("PigNumDay", pig);
        md.targetPigNumDay = Txt("TargetPigNumDay", pig);
        md.prompt = Go("Prompt", pig, false);
        var hongBao = Go("HongBao", main);
        md.hongBaoAnim = Anim(hongBao, 0.5f, "HongBaoAnim");
        var hongBao2 = Go("HongBao2", hongBao);
        md.hongBaoAnim2 = Anim(hongBao2, 0.5f, "HongBaoAnim2");
        md.countDown = Add<CountDown>(hongBao2, c =>
        {
            c.CountDownBtn = Btn("GiftBtn", hongBao2, c.BtnClick);
            c.Unlocked = Go("Unlocked", hongBao2);
            c.Lock = Go("Lock", hongBao2);
            c.CountDownText = Txt("CountDownText", c.Lock);
            c.showDouble = ui.showDouble;
            c.TimeRewardConfig = ConfigList.Instance.TimeRewardConfig;
        });
        md.douyinBtn = BtnN("DouyinBtn", main, md.onBtnLisenter).gameObject;
        md.rotateBg = Go("RotateBg", main).transform;
        md.moreGame = BtnN("MoreGame", main, md.onBtnLisenter).gameObject;
        md.commentBtn = BtnN("CommentBtn", main, md.onBtnLisenter).gameObject;
        GameObject box = BtnN("BoxImgBtn", main, md.onBtnLisenter).gameObject;

        // 跑动界面
        GameObject run = dlg[2];
        RunIngDlg rd = Add<RunIngDlg>(run);
        rd.id = DlgId.RunIngDlg;
        rd.RunMi = Txt("RunMi", run);
        rd.runMiAnim = rd.RunMi.transform;
        rd.MaxScoreObj = Go("MaxScoreObj", run);
        rd.MaxScoreSlider = Txt("MaxScoreSlider", rd.MaxScoreObj);
        rd.slider = Add<Slider>(Go("Slider", rd.MaxScoreObj));
        rd.nowNum = Txt("NowNum", rd.MaxScoreObj);
        rd.nextNum = Txt("NextNum", rd.MaxScoreObj);
        rd.PlayerMaterial = Go("SliderBall", rd.MaxScoreObj);
        Rend<MeshRenderer>(rd.PlayerMaterial);
        rd.PlayerMaterial2 = Go("SliderBall2", rd.MaxScoreObj);
        Rend<MeshRenderer>(rd.PlayerMaterial2);
        rd.StopBtn = BtnN("StopBtn", run, rd.onBtnLisenter);
        rd.stopBtn = rd.StopBtn.gameObject;
        rd.StopDlg = ui.StotDlg = Go("StopDlg", run, false);
        BtnN("ContinueBtn", rd.StopDlg, rd.onBtnLisenter);
        BtnN("ExitBtn", rd.StopDlg, rd.onBtnLisenter);
        // 继续后的倒计时：片段末尾的事件 Hide，不受 timeScale 影响
        rd.CountDownAnim = Go("CountDownAnim", run, false);
        Add<CountDownAnim>(rd.CountDownAnim, c => c.RunIngDlg = rd);
        AnimationClip countDown = Clip("CountDownAnim", 3);
        countDown.AddEvent(new AnimationEvent { functionName = "Hide", time = 3 });
        Add<Animator>(rd.CountDownAnim, a =>
        {
            a.updateMode = AnimatorUpdateMode.UnscaledTime;
            a.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { countDown } };
        });
        rd.NowSpeed = Txt("NowSpeed", run);
        rd.aiManager = aiManager;
        rd.rankNumText = Txt("RankNum", run);
        rd.transcendText = Txt("TranscendNum", run);
        rd.TranscendAnim = Anim(rd.transcendText.gameObject, 0.5f, "TranscendAnim", "TranscendAnim2");
        var endless = Go("EndlessSlider", run);
        rd.endlessSliderObj = new EndlessSliderObj
        {
            endlessSliderObj = endless,
            endlessSlider = Add<Slider>(Go("Slider", endless)),
            NowLvImg = Img("NowLv", endless),
            NextLvImg = Img("NextLv", endless),
            LvSpriteList = L(7, i => Spr())
        };
        rd.speedInfo = Go("SpeedInfo", run);
        Add<SpeedInfo>(rd.speedInfo, s =>
        {
            s.typeList = L(2, i => Spr());
            s.typeList2 = L(2, i => Spr());
            s.typeImage = Img("Type", rd.speedInfo);
            s.typeImage2 = Img("Type2", rd.speedInfo);
            s.speedObj = Go("Needle", rd.speedInfo).transform;
            s.speedIndexList = Gos(rd.speedInfo, "Speed0", "Speed1", "Speed2", "Speed3");
            s.huoAnim = Anim(Go("Huo", rd.speedInfo), 0.5f, "Huo");
            s.huoqiu = Go("Huoqiu", rd.speedInfo);
        });
        rd.pigNum = Txt("PigNum", run, "", -400, 860);
        Animation goldIcon = Anim(Go("GoldIcon", run), 0.5f, "ImgAnim");
        ud._SkyColor.FingerImgAnim = new List<Image> { Img("Finger0", run), Img("Finger1", run) };

        // 结算界面：无尽模式的面板、关卡的成功和失败
        GameObject res = dlg[1];
        ResultDlg rs = Add<ResultDlg>(res);
        rs.maxScore = Txt("MaxScore", res);
        rs.ResultDlgAnim = Anim(Go("ResultAnim", res), 0.5f, "ResultDlgAnim", "newScore");
        rs.newScore = Go("NewScore", res, false);
        rs.BtnList = L(4, i => BtnN("Btn" + i, res, rs.onBtnLisenter).gameObject);
        var reward = Go("ScoreReward", res, false);
        rs.ScoreReward = Anim(reward, 0.05f, "ScoreRewardAnim");
        rs.scoreRewardText = Txt("ScoreRewardText", reward);
        rs.score = Txt("Score", reward);
        rs.ShowPlayer = Go("ShowPlayer", res);
        rs.ShowPlayer2 = Go("ShowPlayer2", res);
        rs.ShowPlayer3 = Go("ShowPlayer3", res);
        foreach (GameObject g in new[] { rs.ShowPlayer, rs.ShowPlayer2, rs.ShowPlayer3 }) Rend<MeshRenderer>(g);
        rs.control = Go("Control", res);
        rs.Control = rs.control.transform;
        Btn("EndlessRestartBtn", rs.control, rs.BtnRestartClick);
        Btn("EndlessBackBtn", rs.control, rs.BackMain);
        Add<NumRoll>(Go("NumRoll", res), n => { n.text = Txt("DiamondsNum", n.gameObject); n.icon = Img("Icon", n.gameObject); });
        var resultBox = Go("ResultBox", res);
        Text resultBoxTime = Txt("CountDownTime", resultBox);
        ud._SkyColor.ResultMaxScore = new List<Text> { rs.maxScore, Txt("MaxScoreLabel", res) };

        rs.successControl = Go("SuccessControl", res, false);
        SuccessControl sc = Add<SuccessControl>(rs.successControl);
        GameObject s0 = rs.successControl;
        sc.Player = Go("Player", s0, false);
        sc.ShowNewPlayer = Go("ShowNewPlayer", sc.Player);
        Rend<MeshRenderer>(sc.ShowNewPlayer);
        sc.ShowNewAnim = Anim(Go("ShowNewAnim", s0), 0.5f, "ShowNewAnim");
        sc.backMain = Btn("BackMainBtn1", s0, sc.BackMain, false).gameObject;
        sc.btnRestart = Btn("RestartBtn", s0, sc.BtnRestartClick, false).gameObject;
        sc.btnNextPass = Btn("NextPassBtn", s0, sc.BtnNextPassClick, false).gameObject;
        sc.backBtn = Btn("SuccessCloseBtn", s0, sc.onBtnClose).gameObject;
        sc.NoCheckpointObj = Go("NoCheckpoint", s0, false);
        sc.backMainBtn = Btn("BackMainBtn2", s0, sc.BackMain, false).gameObject;
        rs.SuccessBtnList = Gos(s0, "SuccessAd", "SuccessDiamonds");

        rs.failControl = Go("FailControl", res, false);
        FailControl fc = Add<FailControl>(rs.failControl);
        Btn("FailRestartBtn", rs.failControl, fc.BtnRestartClick);
        Btn("FailNextPassBtn", rs.failControl, fc.BtnNextPassClick);
        Btn("FailBackBtn", rs.failControl, fc.BackMain);
        rs.FailBtnList = Gos(rs.failControl, "FailAd", "FailDiamonds");
        rd.SuccessControl = rs.successControl;
        rd.FailControl = rs.failControl;

        // 原地复活
        InSituReviveDlg isr = Add<InSituReviveDlg>(dlg[7]);
        isr.id = DlgId.InSituReviveDlg;
        isr.playerCollision = collision;
        BtnN("ReviveBtn", dlg[7], isr.onBtnLisenter);
        BtnN("GiveUpBtn", dlg[7], isr.onBtnLisenter);

        // 皮肤商店：7 页，格子是预制体，跑马灯
        GameObject shop = dlg[3];
        ShopDlg sd = Add<ShopDlg>(shop);
        sd.id = DlgId.ShopDlg;
        var view = Go("ScrollView", shop);
        sd.scrollRect = Add<ScrollRect>(view);
        var listItem = Go("ListItem", view);
        sd.LeveList = L(7, i =>
        {
            var page = Go("Page" + i, listItem, true, i * 1000);
            Add<GridLayoutGroup>(page, g => { g.cellSize = new Vector2(200, 200); g.constraintCount = 4; });
            return page.transform;
        });
        ScrollRectHelper helper = Add<ScrollRectHelper>(view, h => { h.ShopDlg = sd; h.listItem = listItem; h.PageList = L(7, i => Go("Dot" + i, shop)); });
        Btn("LeftBtn", shop, helper.BtnLeftGo);
        Btn("RightBtn", shop, helper.BtnRightGo);
        sd.ObjItem = Cell();
        sd.ShowPlayer = Go("ShowPlayer", shop);
        Rend<MeshRenderer>(sd.ShowPlayer);
        sd.showPlayerAnim = Anim(sd.ShowPlayer, 0.5f, "ShowPlayerIn");
        sd.Tail = Go("Tail", shop);
        sd.OrdinaryHave = Txt("OrdinaryHave", shop);
        sd.SeniorHave = Txt("SeniorHave", shop);
        sd.payBtn1 = BtnN("PayBtn1", shop, sd.onBtnLisenter);
        sd.payBtn2 = BtnN("PayBtn2", shop, sd.onBtnLisenter);
        sd.PayBtn = new List<GameObject> { sd.payBtn1.gameObject, sd.payBtn2.gameObject };
        sd.Type = Gos(shop, "TypeOrdinary", "TypeSenior");
        sd.backBtn = BtnN("BackBtn", shop, sd.onBtnLisenter);
        sd.AdBtn = BtnN("AdBtn", shop, sd.onBtnLisenter);
        sd.bg = L(2, i => Mat());
        sd.ColorNum = Colors(2);
        sd.bgSprite = L(2, i => Spr());
        sd.BG = Img("BG", shop);
        sd.RegularBg = Go("RegularBg", shop);
        sd.checkpointDes = Go("CheckpointDes", shop);
        var rotary = Go("RotaryTable", shop);
        sd.RotaryTable = Add<RotaryTable>(rotary, r => { r.Marquee = Go("Marquee", rotary).transform; r.Twinkle = Anim(Go("Twinkle", rotary), 0.5f, "Twinkle"); });

        // 设置
        GameObject setUp = dlg[4];
        SetUpDlg su = Add<SetUpDlg>(setUp);
        su.id = DlgId.SetUpDlg;
        su.MusicImg = Gos(setUp, "MusicOn", "MusicOff");
        su.SoundImg = Gos(setUp, "SoundOn", "SoundOff");
        su.ShockImg = Gos(setUp, "ShockOn", "ShockOff");
        su.ChangeSkyImg = Gos(setUp, "SkyOn", "SkyOff");
        foreach (string n in new[] { "MusicBtn", "SoundBtn", "ShockBtn", "NoAdBtn", "ShareBtn", "MoreGameBtn", "ChangeSkyBtn", "HelpBtn", "ResetBtn" })
            BtnN(n, setUp, su.onBtnLisenter);

        // 排行榜：行是场景里的模板，排行头像 0..5
        GameObject rank = dlg[5];
        RankingsDlg rk = Add<RankingsDlg>(rank);
        rk.id = DlgId.RankingsDlg;
        rk.RankItem = RankRow();
        rk.Content = Go("Content", rank).transform;
        rk.AvatarImage = L(6, i => Spr());
        rk.RankIndex = Txt("MyRankIndex", rank);
        rk.AvatarID = Img("MyAvatar", rank);
        rk.NickName = Txt("MyNickName", rank);
        rk.Score = Txt("MyScore", rank);
        rk.myColo = Colors(4);
        rk.leveSprite = L(7, i => Spr());
        rk.leveImage = Img("MyLeve", rank);
        Btn("LeveBtn", rank, rk.LeveBtn);
        Btn("WorldRankBtn", rank, rk.WorldRankings);
        Txt("Help", dlg[6], "帮助");

        // 金猪：四个每日目标和一个每周目标
        GameObject pigDlg = dlg[8];
        PigInfoDlg pd = Add<PigInfoDlg>(pigDlg);
        pd.anin = Anim(pigDlg, 0.5f, "ControlClose");
        pd.showPig = Go("ShowPig", pigDlg).transform;
        BtnN("CloseBtn", pigDlg, pd.onBtnLisenter);
        for (int i = 0; i < 5; i++)
        {
            var row = Go("PigInfoItem" + i, pigDlg);
            PigInfoItem it = Add<PigInfoItem>(row);
            it.index = i < 4 ? i : 0;
            it.type = i < 4 ? "day" : "week";
            it.diamondsNum = 50 * (i + 1);
            it.ImgList = L(4, k => Spr());
            it.typeImage = Img("Type", row);
            it.have_True = BtnN(i < 4 ? "ClaimDay" + i : "ClaimWeek", row, it.onBtnLisenter).gameObject;
            it.have_False = Go("Have", row);
            it.mLock = Go("Lock", row);
            it.haveNumPig = Txt("HaveNum", row);
            it.num = Txt("Num", row, it.diamondsNum.ToString());
            it.textColoList = Colors(3);
        }

        // 七日签到
        LoginEveryDayDlg login = Add<LoginEveryDayDlg>(ui.LoginEveryDayDlg);
        login.dayItems = L(7, i => DayCell(ui.LoginEveryDayDlg, i));

        // 看视频得钻石、钻石翻倍
        CountDownAd ad = Add<CountDownAd>(ui.countDownAd);
        ad.countDownTime = Txt("CountDownTime", ui.countDownAd);
        ad.timeNum = Txt("TimeNum", ui.countDownAd);
        ad.btnClose = BtnN("BtnClose", ui.countDownAd, ad.onBtnLisenter, false).gameObject;
        ad.adBtn = BtnN("AdBtn", ui.countDownAd, ad.onBtnLisenter).gameObject;
        ad.adBtnNo = BtnN("AdBtnNo", ui.countDownAd, ad.onBtnLisenter).gameObject;
        ad.rotateBg = Go("RotateBg", ui.countDownAd).transform;
        Add<CountDownAdTime>(Go("CountDownAdTime", uiGo), c =>
        {
            c.box = box;
            c.resultBox = resultBox;
            c.countDownTimeMain = Txt("CountDownTime", box);
            c.countDownTimeMain2 = ad.countDownTime;
            c.countDownTimeMain3 = resultBoxTime;
            c.timeReward = 3600;
        });
        GameObject dbl = ui.showDouble;
        ShowDouble sdb = Add<ShowDouble>(dbl);
        sdb.Diamonds = Go("Diamonds", dbl, false);
        sdb.DiamondsText = Txt("DiamondsText", sdb.Diamonds);
        sdb.BtnDouble = BtnN("BtnDouble", dbl, sdb.onBtnLisenter, false).gameObject;
        sdb.BtnOk = BtnN("BtnOk", dbl, sdb.onBtnLisenter, false).gameObject;
        sdb.btnOk2 = BtnN("BtnOk2", dbl, sdb.onBtnLisenter, false).gameObject;
        sdb.ShowNewAnim = Anim(Go("ShowNewAnim", dbl), 0.5f, "ShowNewAnim");
        sdb.AddDiamondAnim = Anim(Go("AddDiamondAnim", dbl, false), 0.5f, "AddDiamondAnim");
        sdb.DiamondsBg = Go("DiamondsBg", dbl);

        // 奖励界面（新球或钻石）
        GameObject news = ui.ShowNewInfo;
        ShowNewInfo sn = Add<ShowNewInfo>(news);
        sn.Player = Go("Player", news, false);
        sn.ShowNewPlayer = Go("ShowNewPlayer", sn.Player);
        Rend<MeshRenderer>(sn.ShowNewPlayer);
        sn.Diamonds = Go("Diamonds", news, false);
        sn.DiamondsText = Txt("DiamondsText", sn.Diamonds);
        sn.BtnClose = Btn("OkBtn", news, sn.onBtnClose, false).gameObject;
        sn.ShowNewAnim = Anim(Go("ShowNewAnim", news), 0.5f, "ShowNewAnim");
        sn.DiamondsBg = Go("DiamondsBg", news);
        sn.backMain = Btn("NewBackMain", news, sn.BackMain, false).gameObject;
        sn.btnRestart = Btn("NewRestart", news, sn.BtnRestartClick, false).gameObject;
        sn.btnNextPass = Btn("NewNextPass", news, sn.BtnNextPassClick, false).gameObject;
        sn.backBtn = Go("BackBtn", news);
        sn.addDiamondAnim = Anim(Go("AddDiamondAnim", news, false), 0.5f, "AddDiamondAnim");
        sn.btnClose2 = Btn("SkipBtn", news, sn.onBtnClose2, false).gameObject;
        sn.adAgainBtn = Btn("AdAgainBtn", news, sn.AdAgainBtnClick, false).gameObject;
        sn.btnClose3Obj = Btn("OkBtn3", news, sn.onBtnClose3, false).gameObject;
        sn.qiu_guangAnin = Go("qiu_guang", news, false);
        sn.guangAnin = Anim(Go("Guang", news), 0.5f, "Guang", "Guang2");
        sn.scrollRectHelper = helper;

        // 段位升级、段位说明、新手帮助
        ShowLvAddDlg lv = Add<ShowLvAddDlg>(ui.ShowLvAddDlg);
        lv.id = DlgId.NoDlg;
        lv.LvSpriteList = L(7, i => Spr());
        lv.LvImage = Img("LvImage", ui.ShowLvAddDlg);
        lv.BG = Go("BG", ui.ShowLvAddDlg).transform;
        lv.Name = Txt("Name", ui.ShowLvAddDlg);
        Btn("LvCloseBtn", ui.ShowLvAddDlg, lv.BtnClose);
        Btn("LeveInfoClose", ui.LeveInfoDlg, () => ui.LeveInfoDlg.SetActive(false));
        Btn("FirstHelpClose", ui.FirstHelp, () => { ui.FirstHelp.SetActive(false); bottom.SetActive(true); });
        Txt("Guide", ui.GuideEndlessDlg, "无尽模式已解锁");

        // 评论、退出、钻石不足、FPS
        CommentDlg comment = Add<CommentDlg>(ui.commentDlg);
        BtnN("CommentBtn", ui.commentDlg, comment.onBtnLisenter);
        BtnN("CloseBtn", ui.commentDlg, comment.onBtnLisenter);
        ExitGame exit = Add<ExitGame>(ui.ExitGame);
        BtnN("CloseBtn", ui.ExitGame, exit.onBtnLisenter);
        BtnN("ExitGameBtn", ui.ExitGame, exit.onBtnLisenter);
        NotDiamonds nd = Add<NotDiamonds>(ui.NotDiamonds);
        nd.mText = Txt("Text", ui.NotDiamonds);
        BtnN("CloseBtn", ui.NotDiamonds, nd.onBtnLisenter);
        BtnN("AdBtn", ui.NotDiamonds, nd.onBtnLisenter);
        Add<ShowFPS>(ui.objFPS, f => f.FPS = Txt("FPSText", ui.objFPS));

        // 界面上的对象池
        var tp = Go("TranscendPool", uiGo);
        Add<TranscendPool>(tp, p =>
        {
            p.item = Unit<TranscendItem>("TranscendItem", (g, t) =>
            {
                t.headImgList = L(2, i => Spr());
                t.headImg = Img("Head", g);
                t.text = Txt("Text", g);
                t.anin = Anim(g, 0.5f, "TranscendItemIn1", "TranscendItemIn2", "TranscendItemOut1", "TranscendItemOut2");
            });
            p.str = new List<string> { "超越了一名对手", "又超越了一名" };
            p.inEndV3List = new List<Vector3> { new Vector3(37, 400, 0), new Vector3(37, 300, 0) };
            p.outEndV3List = new List<Vector3> { new Vector3(37, 900, 0), new Vector3(37, 900, 0) };
        });
        Add<PigUpAnimPool>(Go("PigUpAnimPool", uiGo), p =>
        {
            p.item = Unit<PigUpAnimItem>("PigUpAnimItem", (g, t) => t.anim = Anim(g, 0.5f, "PigUpAnimItem"));
            p.endObj = rd.pigNum.transform;
        });
        Add<ImgAnimPool>(Go("ImgAnimPool", uiGo), p =>
        {
            p.item = Unit<ImgAnimItem>("ImgAnimItem", (g, t) => t.anim = Anim(g, 0.5f, "ImgAnimItem"));
            p.anim = goldIcon;
        });

        ud._SkyColor.RunMi = rd.RunMi;
        ud._SkyColor.DiamondsText = ui.DiamondsText;
        ud._SkyColor.MaxScoreObj = new List<Text> { rd.MaxScoreSlider, rd.nowNum };
        ud._SkyColor.mainMaxScore = new List<Text> { ui.maxScore, md.nowCheckpointNumText };
        return ui;
    }

    // 商店的格子（预制体），按钮直接调用 BtnClick
    static GameObject Cell()
    {
        var c = Go("ShopPlayerBtn", prefabs);
        ShopPlayerBtn b = Add<ShopPlayerBtn>(c);
        b.Player = Go("Player", c);
        Rend<MeshRenderer>(b.Player);
        b.Cude = Go("Cude", c);
        b.unlocked = Go("unlocked", c);
        b.locked = Go("locked", c);
        b.SelectOk = Go("SelectOk", c);
        b.PriceObj = Go("PriceObj", c);
        b.PriceText = Txt("PriceText", b.PriceObj);
        b.Diamond = Go("Diamond", c);
        b.Have2 = Txt("Have2", Go("Debug", c, false));
        var adPlayer = Go("AdPlayer", c, false);
        b.adHavePlayer = new AdHavePlayer { AdPlayer = adPlayer, HaveAdNum = Txt("HaveAdNum", adPlayer), AllAdNum = Txt("AllAdNum", adPlayer) };
        Add<Button>(c).onClick.AddListener(b.BtnClick);
        return c;
    }

    // 排行榜的一行（场景里的模板，RankingsDlg 自己把它藏起来）
    static GameObject RankRow()
    {
        var row = Go("RankItem", prefabs);
        RankItem r = Add<RankItem>(row);
        r.AvatarImage = L(6, i => Spr());
        r.RankIndex = Txt("RankIndex", row);
        r.AvatarID = Img("Avatar", row);
        r.NickName = Txt("NickName", row);
        r.Score = Txt("Score", row);
        r.textColor = Colors(4);
        r.Bg = Go("Bg", row, false);
        r.leveSprite = L(7, i => Spr());
        r.leveImage = Img("Leve", row);
        return row;
    }

    // 签到的一格：亮着的那格（今天）是领取按钮
    static EveryDayItem DayCell(GameObject dlg, int i)
    {
        var cell = Go("Day" + (i + 1), dlg);
        EveryDayItem e = Add<EveryDayItem>(cell);
        e.DayNum = Txt("DayNum", cell);
        e.Diamonds = Txt("Diamonds", cell);
        e.Lock = Go("Lock", cell);
        e.Have_False = Go("Have_False", cell);
        e.Have_True = Go("Have_True", cell);
        e.Liang = Btn("DayClaimBtn", cell, e.BtnClick).gameObject;
        e.An = Go("An", cell);
        e.DiamondImage = Go("DiamondImage", cell);
        e.PlayerImage = Go("PlayerImage", cell);
        return e;
    }
}
