/// <summary>
/// Values index UI.Instance.DlgList, so they must match that list's order.
/// </summary>
public enum DlgId
{
    NoDlg = -1,

    //主界面
    MainDlg = 0,

    //结算界面
    ResultDlg = 1,

    //跑的界面
    RunIngDlg = 2,

    //商场
    ShopDlg = 3,

    //设置
    SetUpDlg = 4,

    // 3D排行榜
    RankingsDlg = 5,

    //3D帮助
    HelpDlg = 6,

    //原地复活
    InSituReviveDlg = 7,

    //金猪详情
    PigInfoDlg=8,
}
