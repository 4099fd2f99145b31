// Stand-in for the Unity engine: WWW, a download. http(s) URLs are fetched for real with HttpClient in
// the background (HttpClient.DefaultProxy follows the http_proxy setting); file://PATH and Android's
// jar:file://<dataPath>!/assets/X (read from <dataPath>/StreamingAssets/X) are read from disk. A folder
// there is an asset bundle whose files are its assets.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly HttpClient client = new HttpClient();

        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private volatile bool done;
        private string bundleFolder;
        private AssetBundle bundle;

        public WWW(string url)
        {
            string path = LocalPath(url);
            if (path != null)
            {
                Read(path);
                done = true;
            }
            else
            {
                Task.Run(() => Fetch(url));
            }
        }

        public bool isDone
        {
            get { return done; }
        }

        /// <summary>Null on success, else what went wrong (e.g. "404 Not Found").</summary>
        public string error { get; private set; }

        public byte[] bytes { get; private set; } = new byte[0];

        public string text
        {
            get { return Decode(bytes); }
        }

        public Texture2D texture
        {
            get { return Texture2D.FromData(bytes); }
        }

        /// <summary>The asset bundle at the URL (a folder), else null.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && bundleFolder != null)
                {
                    bundle = new AssetBundle(bundleFolder);
                }
                // Unity builds the bundle from the downloaded bytes. Here only a folder counts, so
                // any file or download gives null, and once done an error is logged.
                if (bundleFolder == null && done)
                {
                    Debug.LogError("WWW: the data is not an asset bundle");
                }
                return bundle;
            }
        }

        public void Dispose()
        {
            cancel.Cancel();
        }

        internal static string Decode(byte[] data)
        {
            return data == null ? "" : new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF');
        }

        /// <summary>The file or folder a file:// or jar:file:// URL names, else null.</summary>
        private static string LocalPath(string url)
        {
            const string jar = "jar:file://", assets = "!/assets/", file = "file://";
            if (url.StartsWith(jar, StringComparison.Ordinal) && url.Contains(assets))
            {
                int at = url.IndexOf(assets, StringComparison.Ordinal);
                string dataPath = url.Substring(jar.Length, at - jar.Length);
                return Path.Combine(dataPath, "StreamingAssets", Uri.UnescapeDataString(StripQuery(url.Substring(at + assets.Length))));
            }
            if (url.StartsWith(file, StringComparison.Ordinal))
            {
                return Uri.UnescapeDataString(StripQuery(url.Substring(file.Length)));
            }
            return null;
        }

        private static string StripQuery(string s)
        {
            int q = s.IndexOf('?');
            return q < 0 ? s : s.Substring(0, q);
        }

        private void Read(string path)
        {
            if (Directory.Exists(path))
            {
                bundleFolder = path;
            }
            else if (File.Exists(path))
            {
                bytes = File.ReadAllBytes(path);
            }
            else
            {
                error = "Couldn't open file " + path;
            }
        }

        private async Task Fetch(string url)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url, cancel.Token))
                {
                    bytes = await response.Content.ReadAsByteArrayAsync(cancel.Token);
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            done = true;
        }
    }
}
