// Stand-in for UnityEngine.Resources and TextAsset: Load reads Application.dataPath/Resources/<path>.*
// (a TextAsset for text and .bytes files, a blank Texture2D for images). Prefabs and art are not in
// this repo: a GameObject / Object load of a path that is not there gives a blank placeholder
// GameObject named after the path's last part (see Placeholders); a TextAsset load gives null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Resources.Load first checks a cache keyed by path and requested type name, and a cached
    /// asset that has been destroyed is loaded again. It then tries a file. For a GameObject or
    /// Object request that finds no file, it builds a placeholder. Among several files that share
    /// the path's name, the first in ordinal order that fits the type wins.
    /// </summary>
    public class TextAsset : Object
    {
        byte[] data;

        internal TextAsset(string name, byte[] data)
        {
            this.name = name;
            this.data = data;
        }

        public byte[] bytes { get { return data; } }

        public string text
        {
            get
            {
                using (StreamReader r = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
                    return r.ReadToEnd();
            }
        }

        public override string ToString() { return text; }
    }

    public sealed class Resources
    {
        static readonly string[] textExt = { ".txt", ".xml", ".bytes", ".json", ".csv", ".htm", ".html", ".yaml", ".fnt" };
        static readonly string[] imageExt = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp", ".gif" };
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            bool wantsPrefab = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject);
            string key = path + "|" + (wantsPrefab ? "" : systemTypeInstance.Name);
            Object found;
            if (cache.TryGetValue(key, out found) && Object.IsAlive(found)) return found;
            found = FromFile(path, systemTypeInstance);
            if (found == null && wantsPrefab) found = Placeholder(path);
            if (found != null) cache[key] = found;
            return found;
        }

        static Object FromFile(string path, Type type)
        {
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string stem = Path.GetFileName(full);
            foreach (string file in Directory.GetFiles(dir, stem + ".*").OrderBy(f => f, StringComparer.Ordinal))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(file), stem, StringComparison.Ordinal)) continue;
                string ext = Path.GetExtension(file).ToLowerInvariant();
                Object asset = null;
                if (textExt.Contains(ext)) asset = new TextAsset(stem, File.ReadAllBytes(file));
                else if (imageExt.Contains(ext)) asset = new Texture2D(2, 2) { name = stem };
                if (asset != null && type.IsInstanceOfType(asset)) return asset;
            }
            return null;
        }

        static GameObject Placeholder(string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            GameObject go = new GameObject(name, false);
            go.placeholder = true;
            go.asset = true;
            Placeholders.Button(go);
            return go;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(true); }

        internal static void Clear() { cache.Clear(); }
    }
}
