/*
 * Lets the player drag a formation slot item in an NGUI arena preparation window onto another
 * slot. When a drag starts on an item with a nonzero form id while the window allows moving, the
 * original item is dimmed in place. A copy scaled to 0.75 is made under the window's move parent
 * and given its own TopArenaBattleItemMove to act as the drag target. The copy follows the touch.
 * On release it asks the window to swap form ids if it lands on a different slot, then destroys
 * itself. Hover and select events scale the item through TweenScale.
 */
using UnityEngine;

public class TopArenaBattleItemMove : MonoBehaviour
{
    /// <summary>
    /// int.MinValue means no drag is in progress. A copy that owns the drag holds the NGUI touch id
    /// instead, so only it reacts to OnDrag and OnDragEnd.
    /// </summary>
    private int mTouchID = int.MinValue;
    private Vector3 hover = new Vector3(1f, 1f, 1f);
    private Vector3 pressed = new Vector3(0.8f, 0.8f, 0.8f);
    private float duration = 0.2f;
    private Vector3 mScale = Vector3.one;
    private bool isMove = true;

    [HideInInspector]
    public TopArenaMoveItem item;

    #region Private Variables

    private Transform mTrans;
    private Transform mParent;
    private Collider mCollider;
    private Collider2D mCollider2D;
    private UIButton mButton;
    private UIRoot mRoot;
    private UIGrid mGrid;
    private UITable mTable;
    private float mPressTime = 0f;
    private UIDragScrollView mDragScrollView;

    [HideInInspector]
    public int pos;

    [HideInInspector]
    public TopArenaBattlePrepareWndComponent tamwc;

    [HideInInspector]
    public uint dwFormId;

    private Transform tweenTarget;

    #endregion

    #region Private Functions

    private void Start()
    {
        mTrans = transform;
        mCollider = collider;
        mCollider2D = collider2D;
        mButton = GetComponent<UIButton>();
        mDragScrollView = GetComponent<UIDragScrollView>();
    }

    /// <summary>
    /// Stops any running scale tween and snaps it back to mScale, so a disabled item is not left
    /// half-scaled.
    /// </summary>
    private void OnDisable()
    {
        if (tweenTarget != null)
        {
            TweenScale ts = tweenTarget.GetComponent<TweenScale>();

            if (ts != null)
            {
                ts.value = mScale;
                ts.enabled = false;
            }
        }
    }

    private void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            mPressTime = RealTime.time;
        }

        // tweenTarget is set lazily to this object's own transform, and only when a
        // TopArenaMainItemMove sits on the same object.
        if (isMove && enabled && gameObject.GetComponent<TopArenaMainItemMove>() != null)
        {
            if (tweenTarget == null)
            {
                tweenTarget = gameObject.GetComponent<TopArenaMainItemMove>().transform;
            }
        }
    }

    private void OnHover(bool isOver)
    {
        if (enabled && gameObject.GetComponent<TopArenaMainItemMove>() != null)
        {

            if (tweenTarget == null)
            {
                tweenTarget = gameObject.GetComponent<TopArenaMainItemMove>().transform;
            }

            // Tweens to mScale times hover while the pointer is over, and back to mScale
            // otherwise, over 0.2 seconds.
            TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
        }
    }

    private void OnSelect(bool isSelected)
    {
        if (enabled)
        {
            // Deselection always resets the hover scale; selection applies it only under the
            // controller scheme.
            if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller)
            {
                OnHover(isSelected);
            }
        }
    }

    private void OnEnable()
    {
        // Re-applies the hover scale on enable, since OnDisable reset it.
        if (isMove && tweenTarget != null)
        {
            OnHover(UICamera.IsHighlighted(gameObject));
        }
    }

    private void OnDragStart()
    {
        // Skips a second start on an item that already owns a drag, such as the copy made below.
        if (!enabled || mTouchID != int.MinValue)
        {
            return;
        }
        Vector2 value = UICamera.currentTouch.delta;
        if (!tamwc.isMove)
        {
            return;
        }
        if (dwFormId == 0)
        {
            return;
        }
        // Clones this item under the window's move parent; the clone becomes the dragged object
        // while the original stays in its slot.
        GameObject go = NGUITools.AddChild(tamwc.movePar, gameObject);
        SetItemActive(transform);
        SetItemActive(go.transform);
        TweenScale ts = go.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.value = mScale;
            ts.enabled = false;
        }
        go.transform.localScale = Vector3.one;
        // Dims the original's direct child widgets to alpha 0.4 while its copy is being dragged.
        SetItemA();
        go.transform.localPosition = transform.localPosition;
        go.transform.localScale = Vector3.one * 0.75f;
        GameObject g1 = PublicFunction.GetComponentByLocalPath<Transform>(go, "BG").gameObject;
        GameObject g2 = PublicFunction.GetComponentByLocalPath<Transform>(go, "Select").gameObject;
        g2.SetActive(true);
        
        // Points NGUI's current touch at the copy, so the following drag and drag-end events reach
        // the copy instead of this item.
        UICamera.currentTouch.dragged = go;

        go.AddComponent<TopArenaBattleItemMove>();
        TopArenaBattleItemMove abc = go.GetComponent<TopArenaBattleItemMove>();
        // The copy gets its form id, slot and window from this item so that its release can report
        // the swap.
        abc.dwFormId = GetComponent<TopArenaBattleItemMove>().dwFormId;
        abc.pos = GetComponent<TopArenaBattleItemMove>().pos;
        abc.tamwc = GetComponent<TopArenaBattleItemMove>().tamwc;
 
        // Start is called by hand so the copy has its references before OnDragDropStart reads them
        // in this same frame.
        abc.Start();
        abc.OnDragDropStart();
    }

    private void SetItemA()
    {
        for (int i = 0;i<transform.childCount;i++)
        {
            if (transform.GetChild(i).GetComponent<UIWidget>() != null)
            {
                transform.GetChild(i).GetComponent<UIWidget>().alpha = 0.4f;
            }
        }
    }

    private void SetItemActive(Transform tf)
    {
        for (int i = 0; i < tf.childCount; i++)
        {
            // Hides the BattleLogo and Exchange children among the item's direct children; deeper
            // descendants are not searched.
            if(tf.GetChild(i).name == "BattleLogo")
            {
                tf.GetChild(i).gameObject.SetActive(false);
            }
            if (tf.GetChild(i).name == "Exchange")
            {
                tf.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    private void OnDrag(Vector2 delta)
    {
        
        if (!enabled || mTouchID != UICamera.currentTouchID)
        {
            return; 
        }

        // Scales the screen delta to UI units: with pixelSizeAdjustment 2, a delta of (10, 0)
        // moves the item by (20, 0, 0).
        OnDragDrogMove(delta * mRoot.pixelSizeAdjustment);
    }

    private void OnDragEnd()
    {
        if (!enabled || mTouchID != UICamera.currentTouchID)
            return;
        // The object under the pointer at release decides where the item is dropped.
        OnDragDropRelease(UICamera.hoveredObject);
    }

    #endregion

    #region Drag & Drop merging

    /// <summary>
    /// Start the drag & drop operation.
    /// </summary>

    private void OnDragDropStart()
    {
        // Disable the drag scroll view
        if (mDragScrollView != null) mDragScrollView.enabled = false;

        // Disable the collider so that it doesn't intercept events
        if (mButton != null) mButton.isEnabled = false;
        else if (mCollider != null) mCollider.enabled = false;
        else if (mCollider2D != null) mCollider2D.enabled = false;

        // Claims the drag for this touch; mRoot, found next, must be set before OnDrag uses it.
        mTouchID = UICamera.currentTouchID;

        // Reparent this object to the root so that it's on top of everything.
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);

        // Find the table the object is currently parented to
        mTable = NGUITools.FindInParents<UITable>(mParent);


        // Moves the copy under the drag-drop root, when one exists, so it draws above other
        // widgets.
        if (UIDragDropRoot.root != null)
        {
            mTrans.parent = UIDragDropRoot.root;
        }

        Vector3 pos = mTrans.localPosition;
        mTrans.localPosition = pos;

        // Disable spring movements and constrain to parent, just in case
        TweenPosition pos2 = GetComponent<TweenPosition>();
        // Position and spring tweens are stopped so they do not pull the copy back while it
        // follows the touch.
        if (pos2 != null) pos2.enabled = false;

        SpringPosition sp = GetComponent<SpringPosition>();
        if (sp != null) sp.enabled = false;

        // Mark this object and all parent scroll views as changed
        NGUITools.MarkParentAsChanged(gameObject);

        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
    }

    /// <summary>
    /// Drag & drop mMovement.
    /// </summary>

    private void OnDragDrogMove(Vector3 delta)
    {
        mTrans.localPosition += delta ;
    }

    /// <summary>
    /// Drag & drop release operation.
    /// </summary>

    private void OnDragDropRelease(GameObject surface)
    {

        // Every branch calls SetMoveItemA for this item's own slot. Only a drop on a
        // TopArenaMoveItem in a different slot also swaps the two form ids and calls SetMoveItemA
        // for the target slot.
        if (surface != null)
        {
            TopArenaMoveItem h = surface.GetComponent<TopArenaMoveItem>();
            if (h != null)
            {
                if(h.pos != pos)
                {
                    tamwc.SetItemEnterCamp(dwFormId, h.dwFormId);
                    tamwc.SetMoveItemA(h.pos);
                    tamwc.SetMoveItemA(pos);
                }
                else
                {
                    tamwc.SetMoveItemA(pos);
                }
            }
            else
            {
                tamwc.SetMoveItemA(pos);
            }
        }
        else
        {
            tamwc.SetMoveItemA(pos);
        }
 
        // The dragged copy is always destroyed; the original item remains in its slot.
        NGUITools.Destroy(gameObject);
    }
    #endregion
}
