/// <summary>
/// 上传最高分的请求（rpc 201），分数是字符串
/// </summary>
public class UploadScoreJson
{
    public int rpc;
    public string deviceID;
    public string score;
}
