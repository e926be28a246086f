/*
 * Shows buff icons above a unit in up to two centered rows, taking sprites from a fixed pool.
 * SetIconActive counts how many times each icon id is switched on and off, and a new id is queued.
 * RePosition gives queued ids a free sprite and lays out every shown icon in the order it was
 * first added; an id that arrives while the pool is empty waits until a sprite is freed. Init must
 * run first, and Clear returns every sprite to the pool and hides the whole HUD.
 */
using UnityEngine;
using System.Collections.Generic;

public class BufHud : MonoBehaviour
{
    //所有显示增益状态用的贴图数量
    public UISprite[] iconArr;

    //可用的icon图片
    private Stack<UISprite> mIconStack;

    //整个BufHud一共显示了多少种增益状态，Key=增益状态ID，Value=BufHud中显示该增益状态用的贴图信息
    private Dictionary<string, IconInfo> mUsedIconInfoDic;

    //等待新显示的增益状态的ID列表，会对实际的BufHud执行真正的增加操作
    private Queue<string> mWaitingIconIdQueue;

    private Camera mCam;
    private Transform mFollowTrans;
    private Vector2 mOffset;
    private GameObject mCachedGameObj;

    /// <summary>
    /// Total pool size and per-row limit; Init requires an even pool so that both rows hold the
    /// same number of icons.
    /// </summary>
    private int mTotalMaxIconCount;
    private int mMaxIconCountInLine;
    public int iconWidth;
    public int iconHeight;

    /// <summary>
    /// Rising counter stamped onto each new icon so that shown icons sort by arrival; Clear resets
    /// it.
    /// </summary>
    private int mOrder;

    /// <summary>
    /// Set by any change; Clear skips its reset work while this is still false.
    /// </summary>
    private bool mDirty;

    public void Init()
    {
        // Starts the angry bar's foreground in white; the parent must have a BloodAngryPart
        // component.
        transform.parent.GetComponent<Battle.BloodAngryPart>().angryHud.mForeGround.color = new Color(1f, 1f, 1f, 1f);
        mCachedGameObj = this.gameObject;
        mUsedIconInfoDic = new Dictionary<string, IconInfo>();
        mWaitingIconIdQueue = new Queue<string>();
        mCachedGameObj.SetActive(false);

        mTotalMaxIconCount = iconArr.Length;
        // With 8 sprites each row holds 4; an odd count such as 7 throws here.
        mMaxIconCountInLine = mTotalMaxIconCount / 2;
        if (mMaxIconCountInLine * 2 != mTotalMaxIconCount) 
        {
            throw new UnityException("必须为偶数");
        }
        mIconStack = new Stack<UISprite>(mTotalMaxIconCount);

        // Every sprite is sized and pushed onto the stack of free icons at the start.
        foreach (var item in iconArr)
        {
            item.width = iconWidth;
            item.height = iconHeight;
            mIconStack.Push(item);
        }

        mOrder = 0;
        mDirty = false;
    }

    public void SetDepth(int depth)
    {
        foreach (var item in iconArr)
        {
            item.depth = depth;
        }
    }

    public void SetIconActive(string iconId, bool active)
    {
        // This one id also turns the angry bar's foreground black while active, and back to white
        // when switched off or when its count reaches zero.
        if (iconId == "BuffIcon1016")
        {
            if (active)
            {
                transform.parent.GetComponent<Battle.BloodAngryPart>().angryHud.mForeGround.color = new Color(0f, 0f, 0f, 1f);
            }
            else
            {
                transform.parent.GetComponent<Battle.BloodAngryPart>().angryHud.mForeGround.color = new Color(1f, 1f, 1f, 1f);
            }
        }

        mDirty = true;

        if (active)
        {
            IconInfo info;
            // An id already present only gains a reference; its sprite and position stay as they
            // are.
            if (mUsedIconInfoDic.TryGetValue(iconId, out info))
            {
                ++info.refCount;
                return;
            }

            info = new IconInfo();
            info.order = ++mOrder;
            info.icon = null;
            info.isShowing = false;
            info.refCount = 1;
            // The new id is queued and gets a sprite in RePosition if one is free; otherwise it
            // stays queued.
            mWaitingIconIdQueue.Enqueue(iconId);
            mUsedIconInfoDic.Add(iconId, info);
		RePosition();
        }
        else
        {
            IconInfo info;
            if (mUsedIconInfoDic.TryGetValue(iconId, out info))
            {
                // Switching off an id that is not recorded does nothing.
                --info.refCount;
                if (info.refCount == 0)
                {
                    if (iconId == "BuffIcon1016")
                    {
                        transform.parent.GetComponent<Battle.BloodAngryPart>().angryHud.mForeGround.color = new Color(1f, 1f, 1f, 1f);
                    }
                    mUsedIconInfoDic.Remove(iconId);
                    // A still-waiting id has no sprite to free; its queue entry is dropped later
                    // in RePosition because the dictionary lookup fails.
                    if (info.isShowing)
                    {
                        NGUITools.SetActiveSelf(info.icon.cachedGameObject, false);
                        mIconStack.Push(info.icon);
                        // Repositioning here also lets the freed sprite go to the oldest waiting
                        // id.
                        RePosition();
                    }
                }
                return;
            }
        }
    }

    private void RePosition()
    {
        mDirty = true;

        // 如果现有的贴图控件数量足够，那么先添加控件
        string id;
        IconInfo info;
        while (mWaitingIconIdQueue.Count > 0 && mIconStack.Count > 0)
        {
            id = mWaitingIconIdQueue.Dequeue();
            // Skips ids that were removed after they were queued.
            if (mUsedIconInfoDic.TryGetValue(id, out info) == false)
            {
                continue;
            }
            info.icon = mIconStack.Pop();
            info.icon.spriteName = id;
            NGUITools.SetActiveSelf(info.icon.cachedGameObject, true);
            info.isShowing = true;
        }

        //从全部记录中挑出来需要显示的，然后按照添加的顺序排序
        List<IconInfo> showingIconInfoList = new List<IconInfo>();
        foreach (var item in mUsedIconInfoDic)
        {
            info = item.Value;
            if (info.isShowing)
            {
                showingIconInfoList.Add(info);
            }
        }
        // Sort uses IconInfo.CompareTo, so icons are placed in ascending order number, oldest
        // first.
        showingIconInfoList.Sort();

        if (showingIconInfoList.Count > 0)
        {
            float width = iconWidth;
            float height = iconHeight;
            int upCount;
            int downCount;
            if (showingIconInfoList.Count > mMaxIconCountInLine)
            {
                upCount = mMaxIconCountInLine;
                downCount = showingIconInfoList.Count - mMaxIconCountInLine;
            }
            else
            {
                upCount = showingIconInfoList.Count;
                downCount = 0;
            }
            float halfWidth = width * 0.5f;
            // Each row is centered on x 0: with icon width and height 40 and 3 icons per row, 4
            // shown icons go to x -40, 0 and 40 on the first row and x 0 on the second row, at y
            // 41.
            float startUpPosX = -(width * upCount) * 0.5f + halfWidth;
            float startDownPosX = -(width * downCount) * 0.5f + halfWidth;
            Vector3 tmpV = new Vector3(0f, 0f, 0f);
            int idx = 0;
            float tmpX = startUpPosX;
            foreach (var item in showingIconInfoList)
            {
                tmpV.x = tmpX;
                item.icon.cachedTransform.localPosition = tmpV;
                ++idx;
                // After the last icon of the first row, the cursor jumps to the second row's start
                // at y equal to the icon height plus 1.
                if (idx == mMaxIconCountInLine)
                {
                    tmpX = startDownPosX;
                    tmpV.y = height + 1f;
                }
                else
                {
                    tmpX += width;
                }
            }

            // The HUD object is shown only while at least one icon is showing, and hidden
            // otherwise.
            if (mCachedGameObj.activeSelf == false)
            {
                mCachedGameObj.SetActive(true);
            }
        }
        else
        {
            if (mCachedGameObj.activeSelf == true)
            {
                mCachedGameObj.SetActive(false);
            }
        }
    }

    public void Clear()
    {
        transform.parent.GetComponent<Battle.BloodAngryPart>().angryHud.mForeGround.color = new Color(1f, 1f, 1f, 1f);
        // The white reset above happens even when nothing changed; the rest is skipped if no icon
        // was touched since the last Clear.
        if (mDirty == false)
        {
            return;
        }
        mOrder = 0;

        mCachedGameObj.SetActive(false);

        mUsedIconInfoDic.Clear();

        mWaitingIconIdQueue.Clear();

        // Rebuilds the free stack from the whole array, so sprites held by shown icons are
        // returned as well.
        mIconStack.Clear();
        foreach (var item in iconArr)
        {
            NGUITools.SetActiveSelf(item.cachedGameObject, false);
            mIconStack.Push(item);
        }

        mDirty = false;
    }


    /// <summary>
    /// Record kept for each id: order fixes its layout position, refCount counts activations not
    /// yet undone, icon stays null until a sprite is assigned, and isShowing marks that assignment.
    /// </summary>
    private class IconInfo : System.IComparable<IconInfo>
    {
        public int order;
        public int refCount;
        public UISprite icon;
        public bool isShowing;

        public int CompareTo(IconInfo other)
        {
            // A smaller order sorts first.
            return this.order - other.order;
        }
    }
}
