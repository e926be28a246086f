// Stand-in for UnityEngine.GameObject: name, active state, layer, tag, its components
// (AddComponent / GetComponent*), Find, and SendMessage / BroadcastMessage.
// A placeholder GameObject stands for a prefab that is not in this repo: inside it, GetComponent
// adds what is asked for, as the prefab would have held it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keepOnLoad;
        internal bool placeholder;
        // Inside a placeholder: the first collider that a scan for all of them found (see
        // Placeholders.AddMissingSet); a blank child made later copies what the game hooked on it.
        internal readonly List<Component> scanned = new List<Component>();
        internal int fillDepth;
        internal bool asset;
        Transform trans;
        int layerValue;
        string tagValue = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            trans = new Transform();
            trans.gameObject = this;
            components.Add(trans);
            if (inScene) Engine.AddRoot(this);
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }

        public int layer
        {
            get { return layerValue; }
            // Any int is stored as the layer in this stub, unlike Unity, which takes only 0 to 31
            // and logs an error for any other value.
            set { layerValue = value; }
        }

        public string tag
        {
            get { return tagValue; }
            // Any string is stored as the tag in this stub, even one that is not defined, unlike
            // Unity, which throws a UnityException when the tag is not defined.
            set { tagValue = value; }
        }

        public bool CompareTag(string tag) { return tagValue == tag; }

        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = trans; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            Engine.Activate(this);
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform t in trans.children.ToArray()) t.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        internal bool IsLive
        {
            get { return !destroyed && !trans.root.gameObject.asset && activeInHierarchy; }
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(string className)
        {
            Type t = Engine.FindType(className);
            if (t == null)
            {
                Debug.LogError("AddComponent: type '" + className + "' not found");
                return null;
            }
            return AddComponent(t);
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: cannot add " + componentType.Name);
                return null;
            }
            if (componentType == typeof(Transform)) return trans;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { req.m_Type0, req.m_Type1 })
                    if (need != null && GetComponent(need) == null && !need.IsAbstract) AddComponent(need);
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (placeholder) Placeholders.FillFields(c);
            if (IsLive) Engine.Awaken(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            if (placeholder) return Placeholders.AddMissing(this, type);
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T[] GetComponents<T>()
        {
            return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component found = FindInChildren(this, type, includeInactive);
            // Inside a placeholder the missing one goes on a child named after its type ("Camera").
            if (found == null && placeholder) return Placeholders.AddMissing(trans.Find(type.Name).gameObject, type);
            return found;
        }

        static Component FindInChildren(GameObject go, Type type, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return null;
            foreach (Component c in go.components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            foreach (Transform t in go.trans.children)
            {
                Component c = FindInChildren(t.gameObject, type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = trans; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            if (placeholder) return Placeholders.AddMissing(this, type);
            return null;
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(this, type, includeInactive, list);
            // Inside a placeholder the missing ones go on children named after their type (see
            // Placeholders.AddMissingSet), as GetComponentInChildren gives one.
            if (placeholder) Placeholders.AddMissingSet(this, type, list);
            return list.ToArray();
        }

        static void CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            foreach (Transform t in go.trans.children.ToArray())
                CollectInChildren(t.gameObject, type, includeInactive, list);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
        }

        // Unity 4 shortcut properties.
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        // ---- messages ----

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool any = false;
            foreach (GameObject go in Engine.Subtree(this, false))
                any |= Messages.Send(go, methodName, parameter);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // ---- finding ----

        // A name without '/' is looked for in the whole active scene; "a/b" is a path from a root.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in Engine.AllSceneObjects(true))
                    if (go.name == name) return go;
                return null;
            }
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject root in Engine.Roots())
            {
                if (root.name != first || !root.activeInHierarchy) continue;
                if (slash < 0) return root;
                Transform t = root.transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
