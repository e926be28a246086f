// Stand-in for NGUI's EventDelegate: a callback kept in the lists of buttons, toggles, inputs,
// sliders and tweens, given either as a delegate or as a behaviour and the name of its method
// (called by reflection, as the inspector-set delegates of a prefab are).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [System.NonSerialized] Callback mCachedCallback;

    public EventDelegate() { }

    public EventDelegate(Callback call) { Set(call); }

    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public MonoBehaviour target
    {
        get { return mTarget; }
        set { mTarget = value; mCachedCallback = null; }
    }

    public string methodName
    {
        get { return mMethodName; }
        set { mMethodName = value; mCachedCallback = null; }
    }

    public bool isValid
    {
        get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
    }

    public void Set(Callback call)
    {
        mTarget = call != null ? call.Target as MonoBehaviour : null;
        mMethodName = call != null ? call.Method.Name : null;
        mCachedCallback = call;
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
        mCachedCallback = null;
    }

    /// <summary>Runs the callback; false when there is nothing to run.</summary>
    public bool Execute()
    {
        if (mCachedCallback != null)
        {
            mCachedCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        for (System.Type t = mTarget.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
            if (m == null) continue;
            m.Invoke(mTarget, null);
            return true;
        }
        Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName + "()");
        return false;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        Callback cb = obj as Callback;
        if (cb != null)
        {
            if (mCachedCallback != null) return mCachedCallback.Equals(cb);
            return ReferenceEquals(mTarget, cb.Target) && mMethodName == cb.Method.Name;
        }
        EventDelegate del = obj as EventDelegate;
        if (del != null)
        {
            if (ReferenceEquals(del, this)) return true;
            if (mCachedCallback != null || del.mCachedCallback != null)
                return mCachedCallback != null && mCachedCallback.Equals(del.mCachedCallback);
            return ReferenceEquals(mTarget, del.mTarget) && mMethodName == del.mMethodName;
        }
        return false;
    }

    public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

    public override string ToString()
    {
        if (mTarget != null) return mTarget.GetType().Name + "/" + mMethodName;
        return mMethodName;
    }

    /// <summary>Runs every delegate of the list in order.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                // The callback may have changed the list.
                if (i >= list.Count) break;
                if (list[i] != del) continue;
            }
            ++i;
        }
    }

    /// <summary>Makes the callback the only entry of the list.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    /// <summary>Adds the callback unless the list holds it already.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(callback)) return d;
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    /// <summary>Adds a copy of the delegate unless the list holds an equal one already.</summary>
    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null || ev == null) return;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(ev)) return;
        EventDelegate copy = new EventDelegate();
        copy.mTarget = ev.mTarget;
        copy.mMethodName = ev.mMethodName;
        copy.mCachedCallback = ev.mCachedCallback;
        list.Add(copy);
    }
}
