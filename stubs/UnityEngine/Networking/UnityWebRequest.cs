// Stand-in for Unity's web requests (UnityEngine.Networking: UnityWebRequest, DownloadHandler,
// and the WWWForm it posts): called members only. There is no network here: every request ends at
// once with isNetworkError set and an error text, so the callers' own error paths run.
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        /// <summary>The body received: nothing, as no request reaches a server.</summary>
        public string text => "";
    }
    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest
    {
        public string url { get; }
        public DownloadHandler downloadHandler { get; set; }
        public int timeout { get; set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => false;
        public string error { get; private set; }

        UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri);

        /// <summary>Done at once: the request fails as it would with no connection.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            isNetworkError = true;
            error = "Cannot connect to destination host (no network): " + url;
            return new UnityWebRequestAsyncOperation { webRequest = this, isDone = true };
        }
    }
}
