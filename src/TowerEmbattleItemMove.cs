/*
 * Adds press and hover scaling and drag and drop to a tower embattle formation slot, built on NGUI
 * touch events. Press and hover tween the scale of the hero item held by the slot's
 * EmbattleFormationPos. A drag from a slot with a non-zero uid clones that item under the window's
 * movePar and gives the clone a new TowerEmbattleItemMove carrying tid, uid, pos and ebsWCom. The
 * clone becomes the touch's dragged object, so it alone gets the later drag and release events. On
 * release the clone reports a swap or a cancel to ebsWCom and then destroys itself.
 */
using UnityEngine;
/// <summary>
/// Makes it possible for objects that use relative coordinates to be draggable.
/// For objects that use absolute coordinates, please use "UIDragObject".
/// </summary>

public class TowerEmbattleItemMove : MonoBehaviour
{

    [HideInInspector]
    public UI_EmbattleHeroItem item;

    /// <summary>
    /// int.MinValue means no drag is under way. OnDragDropStart sets it to the current touch id,
    /// and OnDrag and OnDragEnd ignore any other touch.
    /// </summary>
    private int mTouchID = int.MinValue;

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

    private UnityEngine.Vector3 hover = new UnityEngine.Vector3(1f, 1f, 1f);
    /// <summary>
    /// Scale factors applied to mScale, so a pressed item tweens to (0.8, 0.8, 0.8) and a hovered
    /// one to (1, 1, 1); duration is the tween length in seconds.
    /// </summary>
    private UnityEngine.Vector3 pressed = new UnityEngine.Vector3(0.8f, 0.8f, 0.8f);
    private float duration = 0.2f;
    private UnityEngine.Vector3 mScale = UnityEngine.Vector3.one;

    private bool isMove = true;

    [HideInInspector]
    public ulong uid;
    [HideInInspector]
    public int tid;
    [HideInInspector]
    public bool ifEmbattle;
    [HideInInspector]
    public int pos; // 栏位
    [HideInInspector]
    public TowerEmbattleWndComponent ebsWCom;

    Transform tweenTarget = null;

    protected virtual void Start()
    {
        mTrans = transform;
        mCollider = collider;    // We will actually be using the BoxCollider, if it's not null
        mCollider2D = collider2D;    // We will actually be using the BoxCollider, if it's not null
        mButton = GetComponent<UIButton>();
        mDragScrollView = GetComponent<UIDragScrollView>();
    }

    void OnDisable()
    {
        // Snaps the tweened item back to mScale and stops the tween, so an item disabled mid-press
        // is not left shrunk.
        if ((UnityEngine.Object)tweenTarget != (UnityEngine.Object)null)
        {
            TweenScale component = tweenTarget.GetComponent<TweenScale>();
            if ((UnityEngine.Object)component != (UnityEngine.Object)null)
            {
                component.value = mScale;
                component.enabled = false;
            }
        }
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            mPressTime = RealTime.time;
        }
        // Needs an EmbattleFormationPos on the same object; an empty slot (null item) gets no
        // scaling.
        if (isMove && this.enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
        {
            // The target is cached on first use, so later changes to the slot's item do not move
            // the tween to the new item.
            if (tweenTarget == null)
            {
                tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
            }
            // On release the item goes to the hover scale if the slot is still highlighted,
            // otherwise back to mScale.
            TweenScale tweenScale = TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? UnityEngine.Vector3.Scale(mScale, pressed) :
				(UICamera.IsHighlighted(gameObject) ? UnityEngine.Vector3.Scale(mScale, hover) : mScale));
            tweenScale.method = UITweener.Method.EaseInOut;
        }
    }

    void OnHover(bool isOver)
    {
        if (this.enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
        {
            if (tweenTarget == null)
            {
                tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
            }
            TweenScale tweenScale = TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? UnityEngine.Vector3.Scale(mScale, hover) : mScale);
            tweenScale.method = UITweener.Method.EaseInOut;
        }
    }

    void OnSelect(bool isSelected)
    {
        // Deselecting always clears the hover scale, but selecting only shows it under the
        // controller scheme.
        if (this.enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
        {
            OnHover(isSelected);
        }
    }

    void OnEnable()
    {
        // Restores the hover state on re-enable only once a tween target has been cached by an
        // earlier press or hover.
        if (isMove && tweenTarget != null)
        {
            OnHover(UICamera.IsHighlighted(gameObject));
        }
    }

    void OnDragStart()
    {
        if (!this.enabled || mTouchID != int.MinValue)
            return;

        UnityEngine.Vector2 pos = UICamera.currentTouch.delta;

        // A uid of 0 marks a slot with no hero, so nothing is dragged.
        if (uid == 0)
            return;
        var uiObject = NGUITools.AddChild(ebsWCom.movePar, gameObject.GetComponent<EmbattleFormationPos>().item);
        // Stops the clone's button scaling and resets any running scale tween, so the clone starts
        // at full scale rather than mid-tween.
        uiObject.GetComponent<UIButtonScale>().enabled = false;
        TweenScale tweenScale = uiObject.GetComponent<TweenScale>();
        if (tweenScale != null)
        {
            tweenScale.value = mScale;
            tweenScale.enabled = false;
        }
        uiObject.transform.localScale = UnityEngine.Vector3.one;
        // Starts the clone at the slot's local position inside movePar.
        uiObject.transform.localPosition = gameObject.GetComponent<EmbattleFormationPos>().transform.localPosition;
        uiObject.transform.localScale = UnityEngine.Vector3.one;
        uiObject.GetComponent<UI_EmbattleHeroItem>().moveSp.gameObject.SetActive(true);
        UICamera.currentTouch.dragged = uiObject;
        uiObject.AddComponent<TowerEmbattleItemMove>();
        TowerEmbattleItemMove elementParentObj = uiObject.GetComponent<TowerEmbattleItemMove>();
        elementParentObj.tid = GetComponent<TowerEmbattleItemMove>().tid;
        elementParentObj.uid = GetComponent<TowerEmbattleItemMove>().uid;
        elementParentObj.pos = GetComponent<TowerEmbattleItemMove>().pos;
        elementParentObj.ebsWCom = GetComponent<TowerEmbattleItemMove>().ebsWCom;
        // Start is called by hand because Unity would only run it before the clone's next frame,
        // while OnDragDropStart needs mTrans and the colliders at once.
        elementParentObj.Start();
        elementParentObj.OnDragDropStart();
        ebsWCom.MSGSelectItem(uid);
    }

    void OnDrag(UnityEngine.Vector2 delta)
    {
        if (!this.enabled || mTouchID != UICamera.currentTouchID)
            return;

        // Scales the screen-pixel delta into UI units; with pixelSizeAdjustment 2, a 10-pixel move
        // becomes 20 units. mRoot is set only in OnDragDropStart.
        OnDragDrogMove(delta * mRoot.pixelSizeAdjustment);
    }

    void OnDragEnd()
    {
        if (!this.enabled || mTouchID != UICamera.currentTouchID)
            return;

        // The object under the touch at release is the drop surface; the clone's own collider was
        // turned off at drag start, so it does not hide the slot beneath.
        OnDragDropRelease(UICamera.hoveredObject);
    }

    /// <summary>
    /// Drag and drop operation is starting.
    /// </summary>

    void OnDragDropStart()
    {
        if (mDragScrollView != null)
            mDragScrollView.enabled = false;

        // Disable the collider so that it doesn't intercept events
        if (mButton != null)
        {
            // We don't want the button to disable its collider in OnPress
            mButton.isEnabled = false;
        }
        else if (mCollider != null)
        {
            mCollider.enabled = false;
        }
        else if (mCollider2D != null)
        {
            mCollider2D.enabled = false;
        }

        // Binds this drag to the touch that started it and records the original parent, UI root
        // and table before reparenting.
        mTouchID = UICamera.currentTouchID;
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);

        // Move this object under the drag and drop root so that it stays on top
        if (UIDragDropRoot.root != null)
            mTrans.parent = UIDragDropRoot.root;
        UnityEngine.Vector3 pos = mTrans.localPosition;
        mTrans.localPosition = pos;

        // Remove all spring motion scripts
        TweenPosition tw = GetComponent<TweenPosition>();
        if (tw != null) tw.enabled = false;
        SpringPosition spr = GetComponent<SpringPosition>();
        if (spr != null) spr.enabled = false;

        // Notify the table of this event
        NGUITools.MarkParentAsChanged(gameObject);

        if (mTable != null)
            mTable.repositionNow = true;

        // Reset grid position
        if (mGrid != null) mGrid.repositionNow = true;
    }

    void OnDragDrogMove(UnityEngine.Vector3 delta)
    {
        mTrans.localPosition += delta;
    }

    void OnDragDropRelease(GameObject surface)
    {
        if (surface != null)
        {
            EmbattleFormationPos bb = surface.GetComponent<EmbattleFormationPos>();
            if (bb != null)
            {
                // A different slot means a swap, so both this hero's data and the target slot's
                // data are passed on; dropping on the same slot cancels.
                if (bb.pos != pos)
                {
                    ebsWCom.SetHeroEnterCamp(uid, pos, tid, bb.muid, bb.pos, bb.mtid);
                }
                else
                {
                    ebsWCom.MSGCloseItem(uid);
                }
            }
            else
            {
                ebsWCom.MSGCloseItem(uid);
            }
        }
        else
        {
            ebsWCom.MSGCloseItem(uid);
        }
        // The clone is destroyed on every path, after the window has been told the outcome.
        NGUITools.Destroy(gameObject);
    }
}
