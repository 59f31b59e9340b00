// Stand-in for Unity's UnityEngine.Networking: requests really fetch http(s) and file: URLs (synchronously, done by the next frame).
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] data = new byte[0];
        public string text => Encoding.UTF8.GetString(data);
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        string url;

        public DownloadHandler downloadHandler { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri, downloadHandler = new DownloadHandler() };

        internal static UnityWebRequest GetTexture(string uri) => new UnityWebRequest { url = uri, downloadHandler = new DownloadHandlerTexture() };

        /// <summary>
        /// Fetches synchronously and is done before returning, unlike Unity, where the request runs
        /// in the background after this call.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    var response = http.GetAsync(url).GetAwaiter().GetResult();
                    downloadHandler.data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    isHttpError = !response.IsSuccessStatusCode;
                    if (isHttpError) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                else downloadHandler.data = File.ReadAllBytes(Uri.UnescapeDataString(url.StartsWith("file://") ? url.Substring(7) : url));
                if (downloadHandler is DownloadHandlerTexture t) t.texture = Picture(downloadHandler.data, url);
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Cannot connect to destination host" : e.Message;
            }
            return new UnityWebRequestAsyncOperation();
        }

        /// <summary>
        /// Reads only the size from a PNG header, falls back to 8 by 8 otherwise and keeps no
        /// pixels, unlike Unity, which decodes the image.
        /// </summary>
        static Texture2D Picture(byte[] b, string name)
        {
            int w = 8, h = 8;
            if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
                h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
            }
            return new Texture2D(w, h) { name = name };
        }

        public void Dispose() { }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => UnityWebRequest.GetTexture(uri);
    }
}
