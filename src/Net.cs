using System;
using System.Collections;
using System.Text;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 与游戏服务器通信：Send 把 JSON POST 到 url，返回的文本交给回调。
/// 启动时用 RPC.Login 登录，保存服务器给的 deviceID、nickName、avatarID。
/// </summary>
public class Net : MonoBehaviour
{
    public static Net _Instance;

    [Header("服务器地址")]
    public string url;

    private void Awake()
    {
        _Instance = this;
        // 从 Loading 场景起就在，加载 Game 时不销毁，登录在进入游戏前完成
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        // The stored deviceID (empty on a first launch) lets the server know the device again.
        JsonData data = new JsonData();
        data["rpc"] = (int)RPC.Login;
        data["deviceID"] = GameData.Instance.GetString("deviceID", string.Empty);
        JsonData dir = new JsonData();
        dir["data"] = data;
        StartCoroutine(Send(dir.ToJson(), LoginReciver));
    }

    public IEnumerator Send(string json, Action<string> reply)
    {
        UnityWebRequest request = new UnityWebRequest(url, "POST");
        request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(json));
        request.downloadHandler = new DownloadHandlerBuffer();
        request.SetRequestHeader("Content-Type", "application/json");
        yield return request.SendWebRequest();

        // A failed request is logged and the reply is not called.
        if (!string.IsNullOrEmpty(request.error))
        {
            Debug.LogError("网络错误..." + request.error);
            yield break;
        }
        reply(request.downloadHandler.text);
    }

    private void LoginReciver(string str)
    {
        JsonData data = JsonMapper.ToObject(str)["data"];
        GameData.Instance.SetString("deviceID", data["deviceID"].ToString());
        GameData.Instance.SetString("nickName", data["nickName"].ToString());
        GameData.Instance.SetString("avatarID", data["avatarID"].ToString());
        GameData.Instance.Save();
    }
}
