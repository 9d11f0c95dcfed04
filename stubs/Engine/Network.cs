// Part of the Unity engine stand-in (see README): WWW. A request goes to the local server that
// EngineHost.NetworkServer names (a setting), keeping the URL's path and query, never to the
// URL's own host. Frames take no real time here, so a request is done when asked whether it is.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        public string url { get; private set; }
        public string text { get; private set; } = "";
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        /// <summary>Frames here take no real time, so asking waits for the answer (up to the timeout).</summary>
        public bool isDone { get { task.Wait(client.Timeout); return task.IsCompleted; } }
        public float progress { get { return isDone ? 1f : 0f; } }

        public WWW(string url)
        {
            this.url = url;
            task = Fetch(LocalAddress(url));
        }

        /// <summary>The URL's path and query on the local server.</summary>
        public static string LocalAddress(string url)
        {
            var uri = new Uri(url);
            return EngineHost.NetworkServer.TrimEnd('/') + uri.PathAndQuery;
        }

        async Task Fetch(string address)
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(address).ConfigureAwait(false);
                bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                text = System.Text.Encoding.UTF8.GetString(bytes);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception ex) { error = ex.Message; }
        }

        public void Dispose() { }
    }
}
