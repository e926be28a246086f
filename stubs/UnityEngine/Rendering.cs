// Stand-in for Unity's rendering objects (Camera, renderers, Material, Shader, textures, meshes,
// lightmaps, fog, GUI): plain objects that keep what is set on them and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Most types here just hold what is set on them. The exceptions are the Camera point
    /// conversions, the LayerMask name table and the default material that a renderer makes on
    /// first read. Camera.main searches the scene again on every read.
    /// </summary>
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Color = 2, Depth = 3, Nothing = 4 }

    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public class Renderer : Component
    {
        Material mat;

        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }

        // Reading .material gives the renderer its own copy, as in Unity; a renderer that has none
        // gets the default one (Unity 4's default shader, Diffuse).
        public Material material
        {
            // The getter returns the stored material itself, not a copy. A material assigned to
            // several renderers therefore changes on all of them when it is edited through one.
            // Unity instead gives each renderer its own instance.
            get { return mat ?? (mat = new Material(Shader.Find("Diffuse"))); }
            set { mat = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Bounds localBounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);
    }

    public sealed class Mesh : Object { }

    public class Camera : Behaviour
    {
        static Camera Main()
        {
            foreach (Object o in FindObjectsOfType(typeof(Camera)))
            {
                Camera c = (Camera)o;
                if (c.enabled && c.CompareTag("MainCamera")) return c;
            }
            return null;
        }

        public static Camera main { get { return Main(); } }
        public static Camera mainCamera { get { return Main(); } }

        public float fieldOfView { get; set; } = 60f;
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public float aspect { get; set; } = (float)Screen.width / Screen.height;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }

        // A plain projection: world x/y map to the viewport around the camera, without perspective.
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = transform.InverseTransformPoint(p);
            float h = orthographicSize * 2f, w = h * aspect;
            return new Vector3(local.x / w + 0.5f, local.y / h + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = orthographicSize * 2f, w = h * aspect;
            return transform.TransformPoint(new Vector3((v.x - 0.5f) * w, (v.y - 0.5f) * h, v.z));
        }

        public Ray ScreenPointToRay(Vector3 s)
        {
            // The ray runs along the camera's forward axis from the matching point, as an
            // orthographic camera's ray would, whatever fieldOfView is set to.
            return new Ray(ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)), transform.forward);
        }
    }

    public class Light : Behaviour { }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader, so Find never returns null, and two calls with one name
        /// return different objects. Unity returns null when no shader has that name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }

        /// <summary>
        /// Only the shader and the property values are copied; renderQueue and mainTextureOffset
        /// keep their defaults. Unity's copy constructor takes all of them from the source.
        /// </summary>
        public Material(Material source)
        {
            shader = source.shader;
            foreach (KeyValuePair<string, object> p in source.props) props[p.Key] = p.Value;
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureOffset { get; set; }

        T Get<T>(string name, T fallback)
        {
            object v;
            return props.TryGetValue(name, out v) ? (T)v : fallback;
        }

        public bool HasProperty(string propertyName) { return props.ContainsKey(propertyName); }
        public void SetColor(string propertyName, Color color) { props[propertyName] = color; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetFloat(string propertyName, float value) { props[propertyName] = value; }
        public void SetTexture(string propertyName, Texture texture) { props[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public int depth { get; set; }
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
    }

    public sealed class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }

    public sealed class RenderSettings
    {
        public static Color fogColor { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
    }

    public struct LayerMask
    {
        // The layers this project's scenes name; other names are not layers.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        static readonly List<string> user = new List<string>();

        int mask;

        public int value { get { return mask; } }

        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }

        // Layers 8 and up are the project's own: each new name gets the next free one.
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = Array.IndexOf(names, layerName);
            if (i >= 0) return i;
            i = user.IndexOf(layerName);
            if (i < 0)
            {
                if (user.Count >= 24) return -1;
                user.Add(layerName);
                i = user.Count - 1;
            }
            return 8 + i;
        }

        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0) m |= 1 << l;
            }
            return m;
        }
    }

    // No GUI is drawn: OnGUI is never called.
    public sealed class GUI
    {
        public static void Label(Rect position, string text) { }
    }
}
