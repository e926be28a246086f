// Stand-in for NGUI's helpers: NGUITools (children, layers, activation, destroy, lookups up the
// tree), NGUIMath (widget bounds), RealTime (time that ignores the time scale, here the engine's
// virtual real time), BetterList, and Localization / UILocalize, which only keep their flag and
// key here (the game's text comes from its own Language table).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    /// <summary>The component of that type already on the object, or null. Unlike GetComponent it
    /// adds nothing to a placeholder object.</summary>
    public static T Find<T>(GameObject go) where T : class
    {
        if (go == null) return null;
        T[] all = go.GetComponents<T>();
        return all.Length > 0 ? all[0] : null;
    }

    /// <summary>The component on the object or the nearest one above it.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go != null ? FindInParents<T>(go.transform) : null;
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = Find<T>(t.gameObject);
            if (comp != null) return comp;
        }
        return null;
    }

    /// <summary>A copy of the prefab as a child of the parent, at the parent's origin, on its layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.name = prefab.name;
        Attach(parent, go);
        return go;
    }

    static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null) return;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// <summary>Destroys at the end of the frame; a GameObject leaves its parent at once, so it no longer counts as a child.</summary>
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }

    /// <summary>Whether the object's collider, if it has one, is on (a 3D collider before a 2D one).</summary>
    internal static bool IsColliderEnabled(GameObject go)
    {
        Collider col = go.GetComponent<Collider>();
        if (col != null) return col.enabled;
        Collider2D col2 = Find<Collider2D>(go);
        return col2 == null || col2.enabled;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go != null && go.activeSelf != state) go.SetActive(state);
    }

    /// <summary>Puts the object and everything under it on the layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
    }

    /// <summary>Tells the widgets under the object that their parent changed. Widgets here look up
    /// their panel when asked, so there is nothing to update.</summary>
    public static void MarkParentAsChanged(GameObject go) { }

    public static int RandomRange(int min, int max)
    {
        if (min == max) return min;
        return Random.Range(min, max + 1);
    }
}

public static class NGUIMath
{
    /// <summary>The box around the widgets under the object, in the object's own space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive) { return CalculateRelativeWidgetBounds(trans, trans, considerInactive); }

    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        if (content == null || relativeTo == null) return new Bounds(Vector3.zero, Vector3.zero);
        bool any = false;
        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>(considerInactive))
        {
            if (!considerInactive && !w.enabled) continue;
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 v = relativeTo.InverseTransformPoint(corner);
                min = Vector3.Min(min, v);
                max = Vector3.Max(max, v);
                any = true;
            }
        }
        if (!any) return new Bounds(Vector3.zero, Vector3.zero);
        return new Bounds((min + max) * 0.5f, max - min);
    }
}

/// <summary>Time that is not scaled by Time.timeScale: the engine's virtual real time.</summary>
public static class RealTime
{
    public static float time { get { return Time.realtimeSinceStartup; } }

    /// <summary>Real time passed since the previous frame.</summary>
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

/// <summary>NGUI's list: a growable array whose size is the count of items.</summary>
public class BetterList<T> : IEnumerable<T>
{
    public T[] buffer;
    public int size;

    public T this[int i] { get { return buffer[i]; } }

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < size; i++) yield return buffer[i];
    }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

    public void Add(T item)
    {
        if (buffer == null) buffer = new T[32];
        else if (size == buffer.Length) System.Array.Resize(ref buffer, buffer.Length * 2);
        buffer[size++] = item;
    }

    public int IndexOf(T item)
    {
        for (int i = 0; i < size; i++)
            if (EqualityComparer<T>.Default.Equals(buffer[i], item)) return i;
        return -1;
    }

    public bool Remove(T item)
    {
        int i = IndexOf(item);
        if (i < 0) return false;
        RemoveAt(i);
        return true;
    }

    public void RemoveAt(int index)
    {
        if (index < 0 || index >= size) return;
        --size;
        System.Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default(T);
    }

    /// <summary>
    /// NGUI's sort: neighbours swap while the comparer gives more than 0, so a comparer that only
    /// answers 1 or 0 (swap or keep) orders the list as it means to.
    /// </summary>
    public void Sort(System.Comparison<T> comparer)
    {
        bool changed = true;
        while (changed)
        {
            changed = false;
            for (int i = 0; i + 1 < size; ++i)
            {
                if (comparer(buffer[i], buffer[i + 1]) > 0)
                {
                    T temp = buffer[i];
                    buffer[i] = buffer[i + 1];
                    buffer[i + 1] = temp;
                    changed = true;
                }
            }
        }
    }
}

/// <summary>NGUI's localization switch. The texts themselves are the game's Language table.</summary>
public static class Localization
{
    /// <summary>Cleared when the language changes, before OnLocalize is broadcast to the UI.</summary>
    public static bool localizationHasBeenSet;
}

/// <summary>Names the localization key of the label on its object.</summary>
public class UILocalize : MonoBehaviour
{
    public string key;
}
