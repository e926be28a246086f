// Stand-in for NGUI's UIRect and UIWidget: the base of every drawn UI element. A widget keeps what
// is set on it (color, alpha, depth, size, pivot) and answers its rectangle from those; nothing is
// drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    Transform mTrans;
    GameObject mGo;

    public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    public abstract float alpha { get; set; }

    /// <summary>Anchors this rectangle to the object with edge offsets (left, bottom, right, top):
    /// a widget takes the target widget's size with the offsets added.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        UIWidget self = this as UIWidget;
        UIWidget target = go != null ? NGUITools.Find<UIWidget>(go) : null;
        if (self != null && target != null)
            self.SetDimensions(target.width - left + right, target.height - bottom + top);
    }

    /// <summary>The nearest rectangle (widget or panel) above this one.</summary>
    public UIRect parent { get { return NGUITools.FindInParents<UIRect>(cachedTransform.parent); } }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;
    [SerializeField] protected Vector4 mDrawRegion = new Vector4(0f, 0f, 1f, 1f);

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = value; mColor = c; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    // A widget is never smaller than 2 x 2.
    public int width
    {
        get { return mWidth; }
        set { mWidth = Mathf.Max(value, 2); }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = Mathf.Max(value, 2); }
    }

    /// <summary>The part of the widget drawn, as fractions: left, bottom, right, top.</summary>
    public Vector4 drawRegion
    {
        get { return mDrawRegion; }
        set { mDrawRegion = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    public Vector2 pivotOffset { get { return GetPivotOffset(mPivot); } }

    /// <summary>Where a pivot sits in a rectangle: (0,0) bottom left, (1,1) top right.</summary>
    public static Vector2 GetPivotOffset(Pivot pv)
    {
        float x = (pv == Pivot.TopLeft || pv == Pivot.Left || pv == Pivot.BottomLeft) ? 0f
            : (pv == Pivot.TopRight || pv == Pivot.Right || pv == Pivot.BottomRight) ? 1f : 0.5f;
        float y = (pv == Pivot.BottomLeft || pv == Pivot.Bottom || pv == Pivot.BottomRight) ? 0f
            : (pv == Pivot.TopLeft || pv == Pivot.Top || pv == Pivot.TopRight) ? 1f : 0.5f;
        return new Vector2(x, y);
    }

    public Vector2 localSize { get { return new Vector2(width, height); } }

    /// <summary>The rectangle in local space: x = left, y = bottom, z = right, w = top.</summary>
    public Vector4 drawingDimensions
    {
        get
        {
            Vector2 p = pivotOffset;
            float x0 = -p.x * width, y0 = -p.y * height;
            return new Vector4(x0, y0, x0 + width, y0 + height);
        }
    }

    /// <summary>The corners of the rectangle in world space: bottom left, top left, top right, bottom right.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector4 d = drawingDimensions;
            Vector3[] c = { new Vector3(d.x, d.y), new Vector3(d.x, d.w), new Vector3(d.z, d.w), new Vector3(d.z, d.y) };
            for (int i = 0; i < 4; i++) c[i] = cachedTransform.TransformPoint(c[i]);
            return c;
        }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// <summary>Moves and sizes the widget so its rectangle is (x, y, width, height) in its parent.</summary>
    public virtual void SetRect(float x, float y, float w, float h)
    {
        Vector2 p = pivotOffset;
        width = Mathf.RoundToInt(w);
        height = Mathf.RoundToInt(h);
        Vector3 pos = cachedTransform.localPosition;
        cachedTransform.localPosition = new Vector3(x + p.x * w, y + p.y * h, pos.z);
    }

    public virtual void MakePixelPerfect()
    {
        Vector3 pos = cachedTransform.localPosition;
        cachedTransform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
    }

    public virtual void MarkAsChanged() { }

    public void SetDirty() { MarkAsChanged(); }
}

/// <summary>Base of NGUI's clickable containers (buttons, toggles).</summary>
public abstract class UIWidgetContainer : MonoBehaviour { }
