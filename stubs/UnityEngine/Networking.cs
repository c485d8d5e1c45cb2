// Stand-in for the Unity engine (UnityEngine.Networking): web requests over HttpClient, and WWWForm. Written for this project; not Unity's code.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    // Form fields sent as application/x-www-form-urlencoded.
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> _Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { _Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

        public byte[] data => Encode(_Fields);

        internal static byte[] Encode(IEnumerable<KeyValuePair<string, string>> fields)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (text.Length > 0)
                    text.Append('&');
                text.Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value ?? string.Empty));
            }
            return Encoding.UTF8.GetBytes(text.ToString());
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        private readonly int _StartFrame;

        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
            _StartFrame = Time.frameCount;
        }

        public UnityWebRequest webRequest { get; }

        // Frames run faster than the network, so from the frame after sending the request is waited for:
        // a coroutine yielding this resumes on that frame with the reply in hand.
        public override bool isDone => Time.frameCount > _StartFrame && webRequest.WaitDone();
    }

    // The request runs on a Task over one shared HttpClient; its results are read once isDone is true.
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        private static readonly HttpClient Client = new HttpClient();

        private readonly Dictionary<string, string> _Headers = new Dictionary<string, string>();
        private byte[] _Body;
        private string _ContentType;
        private Task _Task;
        private CancellationTokenSource _Cancel;

        private UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
            downloadHandler = new DownloadHandler();
        }

        public string url { get; }
        public string method { get; }
        public DownloadHandler downloadHandler { get; set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public bool isDone => _Task != null && _Task.IsCompleted;
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET");

        public static UnityWebRequest Post(string uri, WWWForm formData) =>
            new UnityWebRequest(uri, "POST") { _Body = formData.data, _ContentType = "application/x-www-form-urlencoded" };

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields) =>
            new UnityWebRequest(uri, "POST") { _Body = WWWForm.Encode(formFields), _ContentType = "application/x-www-form-urlencoded" };

        public static UnityWebRequest Post(string uri, string postData, string contentType) =>
            new UnityWebRequest(uri, "POST") { _Body = Encoding.UTF8.GetBytes(postData ?? string.Empty), _ContentType = contentType };

        /// <summary>
        /// Blocks the calling thread until the request's task has finished, so a frame that polls
        /// the operation stalls for the whole round trip; in Unity, isDone never blocks and stays
        /// false while the request runs.
        /// </summary>
        internal bool WaitDone()
        {
            _Task.Wait();
            return true;
        }

        public void SetRequestHeader(string name, string value) { _Headers[name] = value; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (_Task != null)
                throw new InvalidOperationException("UnityWebRequest has already been sent; create a new one");
            _Cancel = new CancellationTokenSource();
            HttpRequestMessage message = BuildMessage();
            _Task = Task.Run(() => Run(message, _Cancel.Token));
            return new UnityWebRequestAsyncOperation(this);
        }

        private HttpRequestMessage BuildMessage()
        {
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), url);
            if (_Body != null)
            {
                message.Content = new ByteArrayContent(_Body);
                if (_ContentType != null)
                    message.Content.Headers.TryAddWithoutValidation("Content-Type", _ContentType);
            }
            foreach (KeyValuePair<string, string> header in _Headers)
            {
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                {
                    message.Content.Headers.Remove(header.Key);
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            return message;
        }

        private async Task Run(HttpRequestMessage message, CancellationToken token)
        {
            try
            {
                using (message)
                using (HttpResponseMessage response = await Client.SendAsync(message, token).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync(token).ConfigureAwait(false);
                    if (downloadHandler != null)
                        downloadHandler.data = body;
                    responseCode = (long)response.StatusCode;
                    if (response.IsSuccessStatusCode)
                    {
                        result = Result.Success;
                    }
                    else
                    {
                        error = "HTTP/" + response.Version.ToString(2) + " " + responseCode + " " + response.ReasonPhrase;
                        result = Result.ProtocolError;
                    }
                }
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                error = "Request aborted";
                result = Result.ConnectionError;
            }
            catch (Exception e)
            {
                error = "Could not reach the server: " + e.Message;
                result = Result.ConnectionError;
            }
        }

        public void Dispose()
        {
            if (_Cancel != null && _Task != null && !_Task.IsCompleted)
                _Cancel.Cancel();
        }
    }
}
