// Stand-in for UnityEngine.Object: the base of every engine object (name, instance id, the
// "destroyed object equals null" rule, Instantiate, Destroy, DontDestroyOnLoad, FindObjectsOfType).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Object counts as null once its destroyed flag is set, because ==, != and the bool conversion
    /// all go through IsAlive. Instantiate goes through Cloner, which uses Serialization to pick
    /// the fields to copy. Cloner's map uses ReferenceComparer so that keys match by reference, not
    /// by the overloaded equality. Destroy and DestroyImmediate pass only live objects on to
    /// Engine.
    /// </summary>
    public class Object
    {
        static int nextId = 1;
        internal int id = NewId();

        internal static int NewId() { return nextId++; }
        internal bool destroyed;
        string objName;

        public virtual string name
        {
            get { return objName; }
            set { objName = value; }
        }

        public int GetInstanceID() { return id; }

        public override int GetHashCode() { return id; }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        internal static bool IsAlive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static implicit operator bool(Object o) { return IsAlive(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !IsAlive(a), bNull = !IsAlive(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, null);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsAlive(obj)) Engine.QueueDestroy(obj, t);
        }

        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

        /// <summary>
        /// allowDestroyingAssets is ignored here, so an asset is destroyed as readily as a scene
        /// object. Unity refuses to destroy an asset unless this argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsAlive(obj)) Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.AllSceneObjects(true))
            {
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
            }
            return found.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }
    }

    // Instantiate: copies a GameObject tree with its components. As for a prefab instance, the
    // serialized fields (public or [SerializeField]) are copied shallowly, and references that
    // point inside the copied tree are turned to the matching copies.
    static class Cloner
    {
        public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcComp != null) srcGo = srcComp.gameObject;
            if (srcGo == null)
            {
                // A memberwise copy shares every reference-typed field with the original. A cloned
                // Material, for one, shares its property dictionary, so setting a color on the
                // clone also changes the original. In Unity the clone's properties are
                // independent.
                Object copy = (Object)CopyOf(original);
                copy.id = Object.NewId();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject root = CopyTree(srcGo, null, map);
            root.name = srcGo.name + "(Clone)";
            root.transform.position = position ?? srcGo.transform.position;
            root.transform.rotation = rotation ?? srcGo.transform.rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map);
            }
            Engine.AddRoot(root);
            Engine.Activate(root);
            return srcComp != null ? map[srcComp] : root;
        }

        static GameObject CopyTree(GameObject src, GameObject parent, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name, false);
            dst.placeholder = src.placeholder;
            dst.fillDepth = src.fillDepth;
            dst.activeSelfFlag = src.activeSelfFlag;
            dst.layer = src.layer;
            dst.tag = src.tag;
            map[src] = dst;
            Transform st = src.transform, dt = dst.transform;
            map[st] = dt;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            if (parent != null) dt.AttachTo(parent.transform);
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = dst;
                Behaviour b = c as Behaviour;
                if (b != null) ((Behaviour)copy).enabledFlag = b.enabledFlag;
                dst.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children.ToArray())
                CopyTree(child.gameObject, dst, map);
            return dst;
        }

        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Serialization.SerializedFields(src.GetType()))
            {
                object v = f.GetValue(src);
                f.SetValue(dst, Remap(v, map));
            }
        }

        /// <summary>
        /// An instance of a plain [Serializable] class is returned as is, so the original and the
        /// clone share it. Unity's serializer gives each clone its own copy. Only Object
        /// references, arrays and generic lists are rebuilt here.
        /// </summary>
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : v;
            }
            if (v is Array)
            {
                Array src = (Array)v;
                Array copy = Array.CreateInstance(src.GetType().GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) copy.SetValue(Remap(src.GetValue(i), map), i);
                return copy;
            }
            if (v is IList && v.GetType().IsGenericType)
            {
                IList src = (IList)v;
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in src) copy.Add(Remap(item, map));
                return copy;
            }
            return v;
        }

        static readonly MethodInfo memberwiseClone =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static object CopyOf(object o) { return memberwiseClone.Invoke(o, null); }
    }

    sealed class ReferenceComparer : IEqualityComparer<Object>
    {
        public static readonly ReferenceComparer Instance = new ReferenceComparer();
        public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
        public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
    }

    // Which fields Unity's serializer would keep: public or [SerializeField], not static,
    // not [NonSerialized], of a type it can hold.
    static class Serialization
    {
        static readonly Dictionary<Type, List<FieldInfo>> cache = new Dictionary<Type, List<FieldInfo>>();

        public static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> list;
            if (cache.TryGetValue(type, out list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (!CanHold(f.FieldType)) continue;
                    list.Add(f);
                }
            }
            cache[type] = list;
            return list;
        }

        public static bool CanHold(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && CanHold(t.GetElementType());
            if (t.IsGenericType)
                return t.GetGenericTypeDefinition() == typeof(List<>) && CanHold(t.GetGenericArguments()[0]);
            if (t.IsInterface || t.IsAbstract) return false;
            if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }
    }
}
