// Stand-in for NGUI's UIGrid and UITable: they lay out their children. A grid puts its (active)
// children in cells of a fixed size, a table puts them in columns sized by their widgets; each
// sorts the children by name when set to, and lays out on Start, on Reposition(), and in the next
// Update after repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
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
    public BetterList<Transform> GetChildList()
    {
        BetterList<Transform> list = new BetterList<Transform>();
        Transform myTrans = transform;
        for (int i = 0; i < myTrans.childCount; i++)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) list.Sort(SortByName);
        else if (sorting == Sorting.Horizontal) list.Sort(SortHorizontal);
        else if (sorting == Sorting.Vertical) list.Sort(SortVertical);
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

    public static int SortByName(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); }
    public static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
    public static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

    /// <summary>Lays out the children now.</summary>
    public virtual void Reposition()
    {
        mReposition = false;
        ResetPosition(GetChildList());
    }

    protected void ResetPosition(BetterList<Transform> list)
    {
        int x = 0, y = 0, maxX = 0, maxY = 0;
        foreach (Transform t in list)
        {
            float depth = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                : new Vector3(cellWidth * y, -cellHeight * x, depth);
            maxX = Mathf.Max(maxX, x);
            maxY = Mathf.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
        if (pivot == UIWidget.Pivot.TopLeft || list.size == 0) return;

        // Shift the whole block so that the pivot point of its extent sits at the grid's origin.
        float width, height;
        if (arrangement == Arrangement.Horizontal) { width = maxX * cellWidth; height = maxY * cellHeight; }
        else { width = maxY * cellWidth; height = maxX * cellHeight; }
        Vector2 po = UIWidget.GetPivotOffset(pivot);
        float dx = -Mathf.Lerp(0f, width, po.x);
        float dy = Mathf.Lerp(height, 0f, po.y);
        foreach (Transform t in list)
        {
            Vector3 p = t.localPosition;
            t.localPosition = new Vector3(p.x + dx, p.y + dy, p.z);
        }
    }
}

public class UITable : UIWidgetContainer
{
    public enum Direction { Down, Up }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    /// <summary>Children a row; 0 for one row.</summary>
    public int columns;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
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

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        Transform myTrans = transform;
        for (int i = 0; i < myTrans.childCount; i++)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) list.Sort(UIGrid.SortByName);
        else if (sorting == Sorting.Horizontal) list.Sort(UIGrid.SortHorizontal);
        else if (sorting == Sorting.Vertical) list.Sort(UIGrid.SortVertical);
        return list;
    }

    /// <summary>Lays out the children now: each column as wide, and each row as tall, as its largest child.</summary>
    public virtual void Reposition()
    {
        mReposition = false;
        List<Transform> children = GetChildList();
        int count = children.Count;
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
