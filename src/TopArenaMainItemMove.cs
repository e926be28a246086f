/*
 * Lets a formation slot in the top arena main window be dragged onto another slot. On drag start,
 * the pressed item clones itself under tamwc.movePar, highlights the clone and makes the clone the
 * touch's dragged object. It then gives the clone a new copy of this component carrying dwFormId,
 * pos and tamwc. The clone follows the touch, and on release over a TopArenaMoveItem at a
 * different pos it asks tamwc.SetItemEnterCamp to place it; the clone is destroyed in every case.
 * Hover and select events scale the item with TweenScale. mTouchID records which touch owns a
 * drag, and int.MinValue means no drag.
 */
using UnityEngine;

public class TopArenaMainItemMove : MonoBehaviour
{
    [HideInInspector]
    public TopArenaMoveItem item;

    /// <summary>
    /// Only the clone receives a real touch ID (in OnDragDropStart). The original keeps
    /// int.MinValue, so its OnDrag and OnDragEnd return early.
    /// </summary>
    int mTouchID = int.MinValue;

    Transform mTrans;
    Transform mParent;
    Collider mCollider;
    Collider2D mCollider2D;
    UIButton mButton;
    UIRoot mRoot;
    UIGrid mGrid;
    UITable mTable;
    float mPressTime;
    UIDragScrollView mDragScrollView;
    Vector3 hover = new Vector3(1f, 1f, 1f);
    Vector3 pressed = new Vector3(0.8f, 0.8f, 0.8f);
    float duration = 0.2f;
    Vector3 mScale = Vector3.one;
    bool isMove = true;

    [HideInInspector]
    public int pos;
    [HideInInspector]
    public TopArenaMainWndComponent tamwc;
    [HideInInspector]
    public uint dwFormId;
    Transform tweenTarget;
    // Use this for initialization
    void Start()
    {
        mTrans = transform;
        mCollider = collider;
        mCollider2D = collider2D;
        mButton = GetComponent<UIButton>();
        mDragScrollView = GetComponent<UIDragScrollView>();
    }
    
    /// <summary>
    /// Snaps any running scale tween to mScale and stops it, so a re-enabled item does not resume
    /// mid-tween.
    /// </summary>
    void OnDisable()
    {
        if (tweenTarget != null)
        {
            TweenScale tws = tweenTarget.GetComponent<TweenScale>();

            if (tws != null)
            {
                tws.value = mScale;
                tws.enabled = false;
            }
        }
    }
    void OnPress(bool isPressed)
    {
        if (isPressed) mPressTime = RealTime.time;
        if(isMove)
        if (enabled && gameObject.GetComponent<TopArenaMainItemMove>() != null && tweenTarget == null)
            tweenTarget = gameObject.GetComponent<TopArenaMainItemMove>().transform;
    }
    void OnHover(bool isOver)
    {
        if (enabled && gameObject.GetComponent<TopArenaMainItemMove>() != null)
        {
            if (tweenTarget == null)
                tweenTarget = gameObject.GetComponent<TopArenaMainItemMove>().transform;

            // Tweens over duration seconds toward the hover scale while the item is hovered and
            // back to mScale otherwise.
            TweenScale ts = TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale);
            ts.method = UITweener.Method.EaseInOut;

        }
    }
    void OnSelect(bool isSelected)
    {
        if (enabled)
        {
            // A deselect always ends the hover, but a select shows it only under the controller
            // scheme.
            if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller)
                OnHover(isSelected);
        }
    }
    void OnEnable()
    {
        if (isMove)
            if (tweenTarget != null) { OnHover(UICamera.IsHighlighted(gameObject)); }
    }

    /// <summary>
    /// Ondrag
    /// </summary>
    void OnDragStart()
    {
        // Ignored while disabled or while this component already owns a drag.
        if (!enabled || mTouchID != int.MinValue) return;
        Vector2 dragV2 = UICamera.currentTouch.delta;

        {
            if (!tamwc.isMove)
                return;

            // An item with dwFormId 0 cannot be dragged.
            if (dwFormId == 0)
                return;

            
            GameObject go = NGUITools.AddChild(tamwc.movePar, gameObject);

            // Stops any scale tween copied from the original, so the clone starts at mScale.
            TweenScale Ts = go.GetComponent<TweenScale>();
            if (Ts != null)
            {
                Ts.value = mScale;
                Ts.enabled = false;
            }

            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = transform.localPosition;
            go.transform.localScale = new Vector3(1, 1, 1);

            GameObject mBg = go.GetComponentByLocalPath<Transform>("BG").gameObject;
            mBg.GetComponent<UISprite>().spriteName = "SG_UI_BTOPPVP_BK2bright";
            GameObject mSelect = go.GetComponentByLocalPath<Transform>("Select").gameObject;
            mSelect.SetActive(true);
            // Redirects the rest of this touch's drag events to the clone.
            UICamera.currentTouch.dragged = go;

            go.AddComponent<TopArenaMainItemMove>();
            TopArenaMainItemMove other = go.GetComponent<TopArenaMainItemMove>();
            other.dwFormId = gameObject.GetComponent<TopArenaMainItemMove>().dwFormId;
            other.pos = gameObject.GetComponent<TopArenaMainItemMove>().pos;
            other.tamwc = gameObject.GetComponent<TopArenaMainItemMove>().tamwc;
            // Start is called by hand because Unity would not run it before OnDragDropStart, which
            // needs mTrans and the cached button and colliders.
            other.Start();
            other.OnDragDropStart();
        }
    }
    void OnDrag(Vector2 delta)
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) return;
        // Screen-pixel delta times pixelSizeAdjustment gives UI units. For example, a 10-pixel
        // move at an adjustment of 2 moves the item 20 units.
        OnDragDrogMove((Vector3)delta * mRoot.pixelSizeAdjustment);
    }
    void OnDragEnd()
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) return;
        OnDragDropRelease(UICamera.hoveredObject);
    }
    void OnDragDropStart()
    {
        // Only the first of button, 3D collider or 2D collider found is disabled. This stops the
        // clone from catching the raycast, so UICamera.hoveredObject can report the surface under
        // it at release.
        if (mDragScrollView != null)
        {
            mDragScrollView.enabled = false;
        }

        if (mButton != null)
        {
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

        // Claims this touch, so OnDrag and OnDragEnd on this instance pass their touch check.
        mTouchID = UICamera.currentTouchID;
        mParent = mTrans.parent;
        // mRoot must be set here before OnDrag runs, because OnDrag scales by its
        // pixelSizeAdjustment.
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);

        // Reparents under the drag-drop root when one exists, so the clone is not clipped by its
        // old parent.
        if (UIDragDropRoot.root != null)
            mTrans.parent = UIDragDropRoot.root;

        Vector3 pos = mTrans.localPosition;
        mTrans.localPosition = pos;

        // Position tweens and springs are disabled so they do not fight the manual movement.
        TweenPosition tp = GetComponent<TweenPosition>();
        if (tp != null) tp.enabled = false;
        SpringPosition sp = GetComponent<SpringPosition>();
        if (sp != null) sp.enabled = false;

        NGUITools.MarkParentAsChanged(gameObject);

        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
    }
    void OnDragDrogMove(Vector3 delta)
    {
        mTrans.localPosition += delta;
    }
    void OnDragDropRelease(GameObject surface)
    {
        if (surface != null)
        {
            TopArenaMoveItem item = surface.GetComponent<TopArenaMoveItem>();

            if (item != null)
                {
                    // Releasing the item at its own pos changes nothing. A drop on anything that
                    // is not a TopArenaMoveItem also only destroys the clone.
                    if (item.pos != pos)
                    {
                        tamwc.SetItemEnterCamp(dwFormId, pos, item.dwFormId, item.pos);
                    }
                    else
                    {
                        //在原位置释放 不做任何操作
                    }
                }
        }
        NGUITools.Destroy(gameObject);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
