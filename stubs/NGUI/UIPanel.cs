// Stand-in for NGUI's panel side: UIPanel (clip region, depth, alpha), UIRoot (UI height and the
// Broadcast to every root), UIScrollView and UIDragScrollView (a drag moves the content), the
// springs SpringPanel and SpringPosition (run in the engine's virtual time), UIDragDropRoot and
// the layout helpers UIAnchor, UIStretch and UIViewport, which keep what is set on them.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth { get { return mDepth; } set { mDepth = value; } }

    /// <summary>Clip rectangle: x, y = center, z, w = size.</summary>
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
    public Vector2 clipSoftness { get { return mClipSoftness; } set { mClipSoftness = value; } }
}

public class UIRoot : MonoBehaviour
{
    public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

    public static List<UIRoot> list = new List<UIRoot>();

    public Scaling scalingStyle = Scaling.FixedSize;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    /// <summary>The UI's virtual height: the manual height, or the screen height kept in bounds when pixel perfect.</summary>
    public int activeHeight
    {
        get
        {
            if (scalingStyle != Scaling.PixelPerfect) return manualHeight;
            return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
        }
    }

    /// <summary>UI units per screen pixel.</summary>
    public float pixelSizeAdjustment
    {
        get { return Screen.height > 0 ? (float)activeHeight / Screen.height : 1f; }
    }

    public static float GetPixelSizeAdjustment(GameObject go)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(go);
        return root != null ? root.pixelSizeAdjustment : 1f;
    }

    /// <summary>Sends the message to every object under every UI root.</summary>
    public static void Broadcast(string funcName)
    {
        foreach (UIRoot root in list.ToArray())
            if (root != null) root.BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

    public Movement movement = Movement.Horizontal;
    /// <summary>No drag when the content fits inside the panel's clip region.</summary>
    public bool disableDragIfFits;

    [System.NonSerialized] bool mStartKept;
    [System.NonSerialized] Vector3 mStartPos;
    [System.NonSerialized] Vector2 mStartOffset;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    void Start() { KeepStart(); }

    void KeepStart()
    {
        if (mStartKept) return;
        mStartKept = true;
        mStartPos = transform.localPosition;
        UIPanel p = panel;
        mStartOffset = p != null ? p.clipOffset : Vector2.zero;
    }

    /// <summary>Moves the content back to where it started (the top or left of the list).</summary>
    public void ResetPosition()
    {
        KeepStart();
        transform.localPosition = mStartPos;
        UIPanel p = panel;
        if (p != null) p.clipOffset = mStartOffset;
    }

    /// <summary>Moves the content by a local offset, keeping the clip region over the same area.</summary>
    public void MoveRelative(Vector3 relative)
    {
        KeepStart();
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset = p.clipOffset - new Vector2(relative.x, relative.y);
    }

    /// <summary>A drag by a screen delta, along the directions the scroll view moves in.</summary>
    public void Drag(Vector2 delta)
    {
        if (!enabled || !gameObject.activeInHierarchy || (disableDragIfFits && ContentFits())) return;
        Vector2 d = delta * UIRoot.GetPixelSizeAdjustment(gameObject);
        if (movement == Movement.Horizontal) d.y = 0f;
        else if (movement == Movement.Vertical) d.x = 0f;
        MoveRelative(new Vector3(d.x, d.y, 0f));
    }

    bool ContentFits()
    {
        UIPanel p = panel;
        if (p == null) return true;
        Vector3 size = NGUIMath.CalculateRelativeWidgetBounds(transform, false).size;
        Vector4 clip = p.baseClipRegion;
        bool fitsX = size.x <= clip.z, fitsY = size.y <= clip.w;
        if (movement == Movement.Horizontal) return fitsX;
        if (movement == Movement.Vertical) return fitsY;
        return fitsX && fitsY;
    }
}

/// <summary>Passes drags on its object to the scroll view above it.</summary>
public class UIDragScrollView : MonoBehaviour
{
    [HideInInspector] public UIScrollView scrollView;

    void Start()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    void OnDrag(Vector2 delta)
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView != null && enabled) scrollView.Drag(delta);
    }
}

/// <summary>Moves a scroll view's panel to a target position over time, then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    [System.NonSerialized] public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = Springs.Step(before, target, strength, RealTime.deltaTime);
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        Vector3 moved = after - before;
        transform.localPosition = after;
        UIPanel p = NGUITools.Find<UIPanel>(gameObject);
        if (p != null) p.clipOffset = p.clipOffset - new Vector2(moved.x, moved.y);
        if (done)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }
}

/// <summary>Moves an object to a target position over time, then calls onFinished.</summary>
public class SpringPosition : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace;
    public bool ignoreTimeScale;
    [System.NonSerialized] public OnFinished onFinished;

    void Update()
    {
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        Vector3 pos = worldSpace ? transform.position : transform.localPosition;
        pos = Springs.Step(pos, target, strength, delta);
        bool done = (pos - target).sqrMagnitude < 0.01f;
        if (done) pos = target;
        if (worldSpace) transform.position = pos; else transform.localPosition = pos;
        if (done)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }
}

static class Springs
{
    // One step of a critically damped approach: the gap shrinks by exp(-strength * dt).
    public static Vector3 Step(Vector3 from, Vector3 to, float strength, float dt)
    {
        float keep = Mathf.Exp(-strength * dt);
        return to + (from - to) * keep;
    }
}

/// <summary>The parent that a dragged item is moved under while it is dragged.</summary>
public class UIDragDropRoot : MonoBehaviour
{
    public static Transform root;

    void OnEnable() { root = transform; }
    void OnDisable() { if (root == transform) root = null; }
}

/// <summary>Anchors an object to a side of the screen or of a container; keeps its settings.</summary>
public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    [HideInInspector] public Camera uiCamera;
    [HideInInspector] public GameObject container;
    public Side side = Side.Center;
    public Vector2 pixelOffset = Vector2.zero;
}

/// <summary>Stretches an object to the screen or a container; keeps its settings.</summary>
public class UIStretch : MonoBehaviour
{
    public enum Style { None, Horizontal, Vertical, Both, BasedOnHeight, FillKeepingRatio, FitInternalKeepingRatio }

    [HideInInspector] public Camera uiCamera;
    [HideInInspector] public GameObject container;
    public Style style = Style.None;
    public Vector2 relativeSize = Vector2.one;
    public Vector2 initialSize = Vector2.one;
}

/// <summary>Fits a 3D camera's view into a rectangle of the UI; keeps its settings.</summary>
public class UIViewport : MonoBehaviour
{
    [HideInInspector] public Camera sourceCamera;
    [HideInInspector] public Transform topLeft;
    [HideInInspector] public Transform bottomRight;
}
