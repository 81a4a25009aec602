// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET:
// the ad SDK's Java class com.cloud.sdk.controls.SDKControl, reached through AndroidJavaClass.
namespace UnityEngine
{
    internal static class SDKControl
    {
        internal static object Call(string method, object[] args)
        {
            Debug.Log("SDKControl." + method + "(" + string.Join(", ", args) + ")");
            switch (method)
            {
                case "haveVideo": return "yes";
                case "haveDouyin": return "no";
                case "isLogin": return "no";
                case "showAd":
                    // a video ad ends at once; the SDK reports it by message on the next frame
                    string type = args.Length > 0 ? args[0] as string : null;
                    if (type == "Video" || type == "FullscreenVideo")
                        Host.later.Add(() => GameObject.Find("ShowAdTool")?.SendMessage("ToUnity", "VideoClose"));
                    return null;
                default: return null;
            }
        }
    }
}
