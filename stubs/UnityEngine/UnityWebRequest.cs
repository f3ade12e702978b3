// Stand-in for Unity's web request, which WWW runs on: a real HTTP GET through HttpClient that
// honours the http_proxy setting.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        readonly string url;
        HttpClient client;
        Task<HttpResponseMessage> response;

        UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public void SendWebRequest()
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
            if (handler.UseProxy)
                handler.Proxy = new WebProxy(proxy);
            // Gives up after ten seconds, while Unity's timeout defaults to zero, meaning none.
            client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            response = client.GetAsync(url);
        }

        /// <summary>Releases the connection.</summary>
        public void Dispose() => client.Dispose();

        public bool isDone => response.IsCompleted;

        internal void Wait() => ((IAsyncResult)response).AsyncWaitHandle.WaitOne();

        /// <summary>Null on a 2xx answer, else the failure.</summary>
        public string error
        {
            get
            {
                if (!isDone)
                    return null;
                if (!response.IsCompletedSuccessfully)
                    return response.Exception?.GetBaseException().Message ?? "Request timeout";
                HttpResponseMessage r = response.Result;
                return r.IsSuccessStatusCode ? null : $"{(int)r.StatusCode} {r.ReasonPhrase}";
            }
        }
    }
}
