// Stand-in for Unity's UI, Networking, SceneManagement and EventSystems modules and for TextMeshPro, not those
// packages themselves: only the members that src/ and the start call. Web requests are handed on to HttpClient,
// which honours HTTP_PROXY.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        /// <summary>
        /// Unity's Image.color is a Color of floats from 0 to 1, but this stub keeps a Color32 of
        /// bytes; both default to white.
        /// </summary>
        public Color32 color = new Color32(255, 255, 255, 255);
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        readonly string url;
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        HttpMethod method = HttpMethod.Get;
        HttpContent content;

        public DownloadHandler downloadHandler;
        /// <summary>Seconds; 0 waits for ever.</summary>
        public int timeout;
        public Result result { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }

        /// <summary>A URL without a scheme is http://, as in Unity.</summary>
        public UnityWebRequest(string url) => this.url = url.Contains("://") ? url : "http://" + url;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() };

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri)
        {
            method = HttpMethod.Post,
            content = new FormUrlEncodedContent(formData.fields),
            downloadHandler = new DownloadHandlerBuffer(),
        };

        public void SetRequestHeader(string name, string value) => headers.Add(new KeyValuePair<string, string>(name, value));

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation();
            _ = Send(operation);
            return operation;
        }

        async Task Send(AsyncOperation operation)
        {
            var request = new HttpRequestMessage(method, url) { Content = content };
            foreach (var header in headers) request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            using var cancel = new CancellationTokenSource();
            if (timeout > 0) cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            try
            {
                using var response = await client.SendAsync(request, cancel.Token);
                responseCode = (long)response.StatusCode;
                string body = await response.Content.ReadAsStringAsync(cancel.Token);
                if (downloadHandler != null) downloadHandler.text = body;
                result = responseCode < 400 ? Result.Success : Result.ProtocolError;
                if (responseCode >= 400) error = $"HTTP/1.1 {responseCode} {response.ReasonPhrase}";
            }
            catch (OperationCanceledException)
            {
                result = Result.ConnectionError;
                error = "Request timeout";
            }
            catch (HttpRequestException e)
            {
                result = Result.ConnectionError;
                error = e.HttpRequestError == HttpRequestError.NameResolutionError ? "Cannot resolve destination host" : "Cannot connect to destination host";
            }
            operation.done = true;
        }

        /// <summary>
        /// Only the posted form content is released here, while Unity's Dispose also disposes the
        /// request's download handler by default.
        /// </summary>
        public void Dispose() => content?.Dispose();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = UnityHost.sceneIndex };

        /// <summary>As in Unity, the scene is replaced at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => UnityHost.pendingScene = sceneBuildIndex;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public class PointerEventData
    {
        public enum InputButton { Left, Right, Middle }
        public InputButton button;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class TMP_InputField : Behaviour
    {
        public string text { get; set; } = "";
    }

    /// <summary>value is -1 while a placeholder shows and nothing is selected.</summary>
    public class TMP_Dropdown : Behaviour
    {
        public int value { get; set; }
    }
}
