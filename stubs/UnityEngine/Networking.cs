// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
using System;
using System.Net.Http;
using System.Text;

namespace UnityEngine.Networking
{
    public class UploadHandler { internal byte[] data; }
    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler
    {
        internal byte[] bytes = new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    // Over HttpClient. The request is made when sent; a coroutine yielding on it resumes the next frame.
    public sealed class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string url;
        public string method;
        public UploadHandler uploadHandler;
        public DownloadHandler downloadHandler;
        public string error { get; private set; }
        readonly HttpRequestMessage msg;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
            msg = new HttpRequestMessage(new HttpMethod(method), url);
        }

        public void SetRequestHeader(string name, string value)
        {
            if (!msg.Headers.TryAddWithoutValidation(name, value)) headers.Add((name, value));
        }
        readonly System.Collections.Generic.List<(string, string)> headers = new System.Collections.Generic.List<(string, string)>();

        /// <summary>
        /// Blocks the caller until the response arrives or the 10-second client timeout ends,
        /// unlike Unity, which sends in the background with no timeout by default and returns an
        /// operation that is not yet done.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                if (uploadHandler != null)
                {
                    msg.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
                    foreach (var (n, v) in headers) msg.Content.Headers.TryAddWithoutValidation(n, v);
                }
                using (HttpResponseMessage r = client.SendAsync(msg).GetAwaiter().GetResult())
                {
                    long code = (long)r.StatusCode;
                    byte[] body = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    if (downloadHandler != null) downloadHandler.bytes = body;
                    if (code >= 400) error = "HTTP/1.1 " + code + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e is System.Threading.Tasks.TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
            }
            return new UnityWebRequestAsyncOperation { webRequest = this, isDone = true, progress = 1f };
        }

        public void Dispose() => msg.Dispose();
    }
}
