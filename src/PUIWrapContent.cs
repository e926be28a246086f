using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A recycled list under a scroll view: the object's children are the rows, maxNum is the number
/// of entries, and only as many rows as there are children exist. Reset places the rows from entry
/// "first" on, itemSize apart (down a vertical scroll view, right otherwise), names each row after
/// its entry index and fills it through updateItemCallback; when the view scrolls, rows that leave
/// it move to the other end and are filled for their new entry. spriteStart and spriteEnd mark the
/// two ends of the whole list so the scroll view knows its length. Rows and their parts send
/// clicks to clickCallback; SpringList scrolls an entry to the middle and then calls
/// centerCallback with its row.
/// </summary>
public class PUIWrapContent : MonoBehaviour
{
    public delegate void Callback(GameObject item, int index);

    /// <summary>
    /// Entries to a row, for SetPUIWrapContent: UpDown is a list of one entry a row.
    /// </summary>
    public static class ShowType
    {
        public const int UpDown = 1;
    }

    public Vector2 itemSize = new Vector2(100f, 100f);
    public int EachPageNum = 1;
    public int EachPageSpacing = 100;
    public UISprite spriteStart;
    public UISprite spriteEnd;

    [HideInInspector]
    public int maxNum;
    /// <summary>
    /// Entry shown first (at the top or left) on the next Reset; may be fractional.
    /// </summary>
    [HideInInspector]
    public float first;
    /// <summary>
    /// Entries the rows hold now: from the first to the last (to), set before the rows are filled.
    /// </summary>
    [HideInInspector]
    public int from;
    [HideInInspector]
    public int to;

    public Callback updateItemCallback;
    public UIEventListener.VoidDelegate clickCallback;
    public UIEventListener.VoidDelegate centerCallback;

    private List<Transform> mRows = new List<Transform>();
    private List<int> mRowIndex = new List<int>();
    private UIScrollView mScroll;
    private UIPanel mPanel;
    private Vector2 mStartOffset;
    private bool mReady;
    private UIEventListener.VoidDelegate mClickSet;

    /// <summary>
    /// Lays the rows out again for the current maxNum and scrolls to entry "first";
    /// resetPosition first moves the scroll view back to where it started.
    /// </summary>
    public void Reset(bool resetPosition = false)
    {
        FindScroll();
        if (!mReady || resetPosition)
        {
            StopSpring();
            if (mScroll != null)
            {
                mScroll.ResetPosition();
            }
            mStartOffset = mPanel != null ? mPanel.clipOffset : Vector2.zero;
            mReady = true;
        }
        CollectRows();
        PlaceEnds();
        MoveAppointIndex(first);
    }

    /// <summary>
    /// Fills every shown row again, for entries whose data changed.
    /// </summary>
    public void RefreshList()
    {
        if (!mReady)
        {
            return;
        }
        for (int i = 0; i < mRows.Count; i++)
        {
            FillRow(i, mRowIndex[i]);
        }
    }

    /// <summary>
    /// How far the list is scrolled, in entries (the entry at the top or left, with its fraction).
    /// </summary>
    public float GetNowSize()
    {
        return Vertical() ? GetNowSizeY() : GetNowSizeX();
    }

    /// <summary>
    /// How far the list is scrolled to the right, in entries.
    /// </summary>
    public float GetNowSizeX()
    {
        if (mPanel == null || itemSize.x == 0f)
        {
            return 0f;
        }
        return (mPanel.clipOffset.x - mStartOffset.x) / itemSize.x;
    }

    private float GetNowSizeY()
    {
        if (mPanel == null || itemSize.y == 0f)
        {
            return 0f;
        }
        return (mStartOffset.y - mPanel.clipOffset.y) / itemSize.y;
    }

    /// <summary>
    /// Scrolls at once so that entry index is at the top or left, and fills the rows for it.
    /// </summary>
    public void MoveAppointIndex(float index)
    {
        if (!mReady)
        {
            return;
        }
        first = Mathf.Clamp(index, 0f, Mathf.Max(0, maxNum - 1));
        ScrollTo(first);
        UpdateRows(true);
    }

    /// <summary>
    /// Springs the list so that entry index is in the middle of the view, then calls
    /// centerCallback with its row.
    /// </summary>
    public void SpringList(int index)
    {
        if (!mReady || mScroll == null || mPanel == null)
        {
            return;
        }
        index = Mathf.Clamp(index, 0, Mathf.Max(0, maxNum - 1));
        Vector2 target = OffsetFor(index + 0.5f - ViewLength() / (2f * ItemLength()));
        Vector2 move = mPanel.clipOffset - target;
        Vector3 pos = mScroll.transform.localPosition + new Vector3(move.x, move.y, 0f);
        SpringPanel spring = mScroll.GetComponent<SpringPanel>();
        if (spring == null)
        {
            spring = mScroll.gameObject.AddComponent<SpringPanel>();
        }
        spring.target = pos;
        spring.strength = 13f;
        spring.enabled = true;
        spring.onFinished = delegate
        {
            UpdateRows(false);
            int row = mRowIndex.IndexOf(index);
            if (row >= 0 && centerCallback != null)
            {
                centerCallback(mRows[row].gameObject);
            }
        };
    }

    /// <summary>
    /// Entry index of a row, or of the row that holds go; -1 when go is in no row.
    /// </summary>
    public int GetIndex(GameObject go)
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            int row = mRows.IndexOf(t);
            if (row >= 0)
            {
                return mRowIndex[row];
            }
        }
        return -1;
    }

    void Update()
    {
        if (mReady)
        {
            UpdateRows(false);
        }
    }

    private void FindScroll()
    {
        if (mScroll == null)
        {
            mScroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        }
        if (mPanel == null)
        {
            mPanel = mScroll != null ? mScroll.panel : NGUITools.FindInParents<UIPanel>(gameObject);
        }
    }

    private void StopSpring()
    {
        SpringPanel spring = mScroll != null ? mScroll.GetComponent<SpringPanel>() : null;
        if (spring != null)
        {
            spring.enabled = false;
        }
    }

    private bool Vertical()
    {
        return mScroll == null || mScroll.movement == UIScrollView.Movement.Vertical;
    }

    private float ItemLength()
    {
        float length = Vertical() ? itemSize.y : itemSize.x;
        return length != 0f ? Mathf.Abs(length) : 1f;
    }

    private float ViewLength()
    {
        if (mPanel == null)
        {
            return ItemLength();
        }
        return Vertical() ? mPanel.baseClipRegion.w : mPanel.baseClipRegion.z;
    }

    /// <summary>
    /// Clip offset at which the list is scrolled by the given number of entries.
    /// </summary>
    private Vector2 OffsetFor(float entries)
    {
        if (Vertical())
        {
            return new Vector2(mStartOffset.x, mStartOffset.y - entries * ItemLength());
        }
        return new Vector2(mStartOffset.x + entries * ItemLength(), mStartOffset.y);
    }

    private void ScrollTo(float entries)
    {
        StopSpring();
        if (mScroll == null || mPanel == null)
        {
            return;
        }
        Vector2 move = mPanel.clipOffset - OffsetFor(entries);
        mScroll.MoveRelative(new Vector3(move.x, move.y, 0f));
    }

    /// <summary>
    /// Takes the children as rows; with none (the list's object holds no rows yet) it asks for
    /// rows named 0, 1, ... as many as the view shows, which only a placeholder of a missing
    /// prefab gives.
    /// </summary>
    private void CollectRows()
    {
        mRows.Clear();
        mRowIndex.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if ((spriteStart != null && child == spriteStart.transform) || (spriteEnd != null && child == spriteEnd.transform))
            {
                continue;
            }
            mRows.Add(child);
            mRowIndex.Add(-1);
        }
        if (mRows.Count == 0 && maxNum > 0)
        {
            int shown = Mathf.Min(maxNum, Mathf.CeilToInt(ViewLength() / ItemLength()) + 1);
            for (int i = 0; i < shown; i++)
            {
                Transform row = transform.Find(i.ToString());
                if (row == null)
                {
                    break;
                }
                mRows.Add(row);
                mRowIndex.Add(-1);
            }
        }
    }

    private void PlaceEnds()
    {
        float half = ItemLength() / 2f;
        float end = maxNum * ItemLength() - half;
        if (spriteStart != null)
        {
            spriteStart.transform.localPosition = Vertical() ? new Vector3(0f, half, 0f) : new Vector3(-half, 0f, 0f);
        }
        if (spriteEnd != null)
        {
            spriteEnd.transform.localPosition = Vertical() ? new Vector3(0f, -end, 0f) : new Vector3(end, 0f, 0f);
        }
    }

    /// <summary>
    /// Gives the rows the entries from the one at the top or left on; a row whose entry changed
    /// (or every row, with all) is moved and filled again.
    /// </summary>
    private void UpdateRows(bool all)
    {
        int count = mRows.Count;
        if (count == 0)
        {
            return;
        }
        int start = Mathf.Clamp(Mathf.FloorToInt(GetNowSize()), 0, Mathf.Max(0, maxNum - count));
        from = start;
        to = Mathf.Min(start + count, maxNum) - 1;
        List<int> wanted = new List<int>();
        for (int i = start; i < start + count; i++)
        {
            wanted.Add(i);
        }
        List<int> free = new List<int>();
        for (int row = 0; row < count; row++)
        {
            if (!all && wanted.Remove(mRowIndex[row]))
            {
                continue;
            }
            free.Add(row);
        }
        for (int k = 0; k < free.Count; k++)
        {
            FillRow(free[k], wanted[k]);
        }
    }

    private void FillRow(int row, int index)
    {
        Transform t = mRows[row];
        mRowIndex[row] = index;
        bool used = index >= 0 && index < maxNum;
        t.gameObject.SetActive(used);
        if (!used)
        {
            return;
        }
        Vector3 pos = t.localPosition;
        if (Vertical())
        {
            pos.y = -index * ItemLength();
        }
        else
        {
            pos.x = index * ItemLength();
        }
        t.localPosition = pos;
        t.name = index.ToString();
        if (updateItemCallback != null)
        {
            updateItemCallback(t.gameObject, index);
        }
        else
        {
            // Some callers set the fill just after Reset: the row is filled at the next Update.
            mRowIndex[row] = -1;
        }
        if (clickCallback != null)
        {
            SetClick(t);
            mClickSet = clickCallback;
        }
    }

    /// <summary>
    /// The row and every part in it send clicks to clickCallback, except parts whose click the
    /// fill set to a handler of its own.
    /// </summary>
    private void SetClick(Transform t)
    {
        UIEventListener listener = UIEventListener.Get(t.gameObject);
        if (listener.onClick == null || listener.onClick == clickCallback || listener.onClick == mClickSet)
        {
            listener.onClick = clickCallback;
        }
        for (int i = 0; i < t.childCount; i++)
        {
            SetClick(t.GetChild(i));
        }
    }
}
