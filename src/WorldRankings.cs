/// <summary>
/// 拉取世界排行的请求（rpc 301），从第 rankIndex 条开始
/// </summary>
public class WorldRankings
{
    public int rpc;
    public int rankIndex;
}
