// Stand-in for NGUI's UIGrid and UITable: they lay out their children. A grid puts its (active)
// children in cells of a fixed size, a table puts them in columns sized by their widgets; each
// lays out on Start, on Reposition(), and in the next Update after repositionNow is set.
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    /// <summary>Cells a line before the next line starts; 0 for one line.</summary>
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;

    [System.NonSerialized] protected bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    protected virtual void Start()
    {
        Reposition();
        enabled = false;
    }

    protected virtual void Update()
    {
        if (mReposition) Reposition();
        enabled = false;
    }

    /// <summary>The children that the grid lays out, in layout order.</summary>
    public BetterList<Transform> GetChildList() { return ChildList(transform, hideInactive); }

    // The children of parent in order, only the active ones when hideInactive.
    internal static BetterList<Transform> ChildList(Transform parent, bool hideInactive)
    {
        BetterList<Transform> list = new BetterList<Transform>();
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        return list;
    }

    public Transform GetChild(int index)
    {
        BetterList<Transform> list = GetChildList();
        return index < list.size ? list[index] : null;
    }

    /// <summary>Lays out the other children as if this one were gone; true when it was in the grid.</summary>
    public bool RemoveChild(Transform t)
    {
        BetterList<Transform> list = GetChildList();
        if (!list.Remove(t)) return false;
        ResetPosition(list);
        return true;
    }

    /// <summary>Lays out the children now.</summary>
    public virtual void Reposition()
    {
        mReposition = false;
        ResetPosition(GetChildList());
    }

    protected void ResetPosition(BetterList<Transform> list)
    {
        int x = 0, y = 0;
        foreach (Transform t in list)
        {
            float depth = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                : new Vector3(cellWidth * y, -cellHeight * x, depth);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }
}

public class UITable : UIWidgetContainer
{
    public enum Direction { Down, Up }

    /// <summary>Children a row; 0 for one row.</summary>
    public int columns;
    public Direction direction = Direction.Down;
    public bool hideInactive = true;
    public Vector2 padding = Vector2.zero;

    [System.NonSerialized] protected bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    protected virtual void Start()
    {
        Reposition();
        enabled = false;
    }

    protected virtual void LateUpdate()
    {
        if (mReposition) Reposition();
        enabled = false;
    }

    /// <summary>Lays out the children now: each column as wide, and each row as tall, as its largest child.</summary>
    public virtual void Reposition()
    {
        mReposition = false;
        BetterList<Transform> children = UIGrid.ChildList(transform, hideInactive);
        int count = children.size;
        if (count > 0)
        {
            int cols = columns > 0 ? columns : count;
            int rows = (count + cols - 1) / cols;
            Bounds[] bounds = new Bounds[count];
            float[] colWidth = new float[cols];
            float[] rowHeight = new float[rows];
            for (int i = 0; i < count; i++)
            {
                bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(children[i], !hideInactive);
                colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
                rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].size.y);
            }
            float y = 0f;
            for (int r = 0; r < rows; r++)
            {
                float x = 0f;
                for (int c = 0; c < cols && r * cols + c < count; c++)
                {
                    int i = r * cols + c;
                    Bounds b = bounds[i];
                    Transform t = children[i];
                    float px = x - b.min.x + padding.x;
                    float py = direction == Direction.Down ? -y - b.max.y - padding.y : y - b.min.y + padding.y;
                    t.localPosition = new Vector3(px, py, t.localPosition.z);
                    x += colWidth[c] + padding.x * 2f;
                }
                y += rowHeight[r] + padding.y * 2f;
            }
        }
    }
}
