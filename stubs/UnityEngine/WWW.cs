// Stand-in for UnityEngine.WWW, WWWForm, AssetBundle and Caching. A WWW reads a local file
// (file:// or a plain path) or fetches over http from this machine (127.0.0.1 / localhost) on a
// task; any other host answers with an error. Reading isDone/text/bytes/error waits for the task,
// so every request is over within the frame that asks, and a run is the same every time.
// An asset bundle is the fetched file itself: its main asset is a TextAsset of those bytes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        readonly Task<KeyValuePair<byte[], string>> task;
        AssetBundle bundle;

        public WWW(string url) : this(url, null, (Hashtable)null) { }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

        public WWW(string url, byte[] postData) : this(url, postData, (Hashtable)null) { }

        public WWW(string url, byte[] postData, Hashtable headers)
        {
            this.url = url;
            Dictionary<string, string> h = new Dictionary<string, string>();
            if (headers != null) foreach (DictionaryEntry e in headers) h[e.Key.ToString()] = e.Value.ToString();
            task = Task.Run(() => Fetch(url, postData, h));
        }

        public string url { get; private set; }

        // Fetch catches every failure, so the task always ends with a result.
        KeyValuePair<byte[], string> Result { get { return task.Result; } }

        public bool isDone { get { task.Wait(); return true; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { return Result.Value; } }
        public byte[] bytes { get { return Result.Key ?? new byte[0]; } }

        public string text
        {
            get
            {
                using (StreamReader r = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
                    return r.ReadToEnd();
            }
        }

        /// <summary>
        /// This always gives a new blank 2×2 texture and ignores the fetched bytes. Unity decodes
        /// the downloaded PNG or JPG into the texture.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(2, 2); } }

        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && error == null) bundle = new AssetBundle(new TextAsset(Path.GetFileNameWithoutExtension(url.Split('?')[0]), bytes));
                return bundle;
            }
        }

        static KeyValuePair<byte[], string> Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) return Local(url.Substring(5));
                if (!url.Contains("://")) return Local(url);
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return Fail("Malformed URL");
                if (uri.Scheme != "http" && uri.Scheme != "https") return Fail("Unsupported protocol");
                if (!uri.IsLoopback) return Fail("Couldn't resolve host '" + uri.Host + "'");
                HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, uri);
                string contentType = null;
                if (postData != null) req.Content = new ByteArrayContent(postData);
                foreach (KeyValuePair<string, string> h in headers)
                {
                    if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
                    else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                if (req.Content != null)
                    req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
                using (HttpResponseMessage resp = http.SendAsync(req).GetAwaiter().GetResult())
                {
                    byte[] body = resp.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    string err = resp.IsSuccessStatusCode ? null : (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    return new KeyValuePair<byte[], string>(body, err);
                }
            }
            catch (Exception e)
            {
                return Fail(e.GetBaseException().Message);
            }
        }

        // A local path, also after "file:" with any number of slashes ("file:///" + an absolute path).
        static KeyValuePair<byte[], string> Local(string path)
        {
            if (path.StartsWith("/"))
            {
                path = path.TrimStart('/');
                if (!(path.Length > 1 && path[1] == ':')) path = "/" + path;
            }
            if (!File.Exists(path)) return Fail("Couldn't open file " + path);
            return new KeyValuePair<byte[], string>(File.ReadAllBytes(path), null);
        }

        static KeyValuePair<byte[], string> Fail(string message) { return new KeyValuePair<byte[], string>(null, message); }
    }

    public sealed class WWWForm
    {
        readonly StringBuilder body = new StringBuilder();

        public WWWForm() { headers = new Hashtable(); headers["Content-Type"] = "application/x-www-form-urlencoded"; }

        public Hashtable headers { get; private set; }

        public byte[] data { get { return Encoding.UTF8.GetBytes(body.ToString()); } }

        public void AddField(string fieldName, string value)
        {
            if (body.Length > 0) body.Append('&');
            body.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
        }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public sealed class AssetBundle : Object
    {
        Object main;

        internal AssetBundle(Object mainAsset) { main = mainAsset; }

        public Object mainAsset { get { return main; } }

        /// <summary>
        /// This only drops the main asset when the argument is true, and false does nothing. Unity
        /// frees the bundle's data either way and, with true, also destroys the objects loaded from
        /// it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects) main = null; }
    }

    public sealed class Caching
    {
        /// <summary>
        /// This returns true and clears nothing. Unity deletes the cached bundles and returns false
        /// while the cache is in use.
        /// </summary>
        public static bool CleanCache() { return true; }
    }
}
