/*
 * Lets the player drag a hero from one formation slot onto another. Press and hover scale the
 * slot's hero item with a short tween. A drag started on an occupied slot clones the hero item
 * under ebsWCom.movePar and gives the clone its own copy of this component with the same uid, tid,
 * pos and owner. The clone becomes the touch's dragged object, follows the pointer and, on
 * release, asks ebsWCom to move the hero or close the selection, then destroys itself. The slot's
 * own component never records a touch id, so only the clone acts on OnDrag and OnDragEnd.
 */
using UnityEngine;

public class ArenaEmbattleItemMove : MonoBehaviour
{
    [HideInInspector]
    public UI_EmbattleHeroItem item;

    Transform mTrans;
    Transform mParent;
    Collider mCollider;
    Collider2D mCollider2D;
    UIButton mButton;
    UIRoot mRoot;
    UIGrid mGrid;
    UITable mTable;
    /// <summary>
    /// int.MinValue means no drag is held; OnDragDropStart stores the touch that is dragging.
    /// </summary>
    int mTouchID = int.MinValue;
    float mPressTime = 0f;
    UIDragScrollView mDragScrollView;
    [HideInInspector]
    public ulong uid;
    [HideInInspector]
    public int tid;
    [HideInInspector]
    public bool ifEmbattle;
    [HideInInspector]
    public int pos;
    [HideInInspector]
    public UI_ArenaEmbattle ebsWCom;

    /// <summary>
    /// Scales relative to mScale: a press shrinks the item to 80% and hover keeps it at full size.
    /// </summary>
    Vector3 hover = new Vector3(1f, 1f, 1f);
    Vector3 pressed = new Vector3(0.8f, 0.8f, 0.8f);
    float duration = 0.2f;
    Transform tweenTarget;
    Vector3 mScale = Vector3.one;
    bool isMove = true;

    protected virtual void Start()
    {
        mTrans = transform;
        mCollider = collider;
        mCollider2D = collider2D;
        mButton = GetComponent<UIButton>();
        mDragScrollView = GetComponent<UIDragScrollView>();
    }

    /// <summary>
    /// Snaps a running scale tween back to mScale and stops it, so a re-enabled slot does not
    /// resume mid-tween.
    /// </summary>
    void OnDisable()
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

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            this.mPressTime = RealTime.time;
        }

        // The slot's hero item is tweened, not this object, and is cached on first use. With
        // mScale at one, a press targets (0.8, 0.8, 0.8), and a release while highlighted targets
        // (1, 1, 1).
        if (isMove && enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
        {
            if (tweenTarget == null)
            {
                tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
            }
            TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : (UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale)).method = UITweener.Method.EaseInOut;
        }
    }

    void OnHover(bool isOver)
    {
        if (enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
        {
            if (tweenTarget == null)
            {
                tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
            }
            TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
        }
    }

    void OnSelect(bool isSelected)
    {
        if (enabled)
        {
            // Deselection always restores the hover scale; selection counts as hovering only under
            // the controller scheme.
            if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller) OnHover(isSelected);
        }
    }

    void OnEnable()
    {
        // Restores the highlight scale on re-enable only once a tween target has been cached.
        if (isMove && tweenTarget != null)
        {
            OnHover(UICamera.IsHighlighted(gameObject));
        }
    }


    void OnDragStart()
    {
        // Only a component holding no touch may start a drag, and uid 0 marks an empty slot with
        // nothing to drag.
        if (!enabled || mTouchID != int.MinValue) return;

        Vector2 d = UICamera.currentTouch.delta;

        if (uid == 0)
            return;

        // The hero item is copied, not moved, so the slot keeps showing its hero while the copy is
        // dragged.
        GameObject go = NGUITools.AddChild(ebsWCom.movePar, gameObject.GetComponent<EmbattleFormationPos>().item);
        if (go.GetComponent<UIButtonScale>() != null)
        {
            go.GetComponent<UIButtonScale>().enabled = false;
        }
        TweenScale ts = go.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.value = mScale;
            ts.enabled = false;
        }
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = gameObject.GetComponent<EmbattleFormationPos>().transform.localPosition;
        go.transform.localScale = Vector3.one;
        go.GetComponent<UI_EmbattleHeroItem>().moveSp.gameObject.SetActive(true);
        // Assigning the clone to the current touch sends the following drag events to it.
        UICamera.currentTouch.dragged = go;
        go.AddComponent<ArenaEmbattleItemMove>();
        ArenaEmbattleItemMove emi = go.GetComponent<ArenaEmbattleItemMove>();
        emi.tid = GetComponent<ArenaEmbattleItemMove>().tid;
        emi.uid = GetComponent<ArenaEmbattleItemMove>().uid;
        emi.pos = GetComponent<ArenaEmbattleItemMove>().pos;
        emi.ebsWCom = GetComponent<ArenaEmbattleItemMove>().ebsWCom;
        // Start is called by hand because Unity runs it only later, and OnDragDropStart needs
        // mTrans now.
        emi.Start();
        emi.OnDragDropStart();
        this.ebsWCom.MSGSelectItem(uid);
    }

    void OnDrag(Vector2 delta)
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) return;

        // Screen delta is scaled by the root's pixel adjustment; mRoot comes from OnDragDropStart,
        // which must run first.
        OnDragDrogMove((Vector3)delta * mRoot.pixelSizeAdjustment);
    }

    void OnDragEnd()
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) return;
        OnDragDropRelease(UICamera.hoveredObject);
    }

    void OnDragDropStart()
    {
        if (mDragScrollView != null)
        {
            mDragScrollView.enabled = false;
        }

        // With its button or collider off, the clone stops catching raycasts, so
        // UICamera.hoveredObject at release reports what lies beneath it.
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

        mTouchID = UICamera.currentTouchID;
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);

        if (UIDragDropRoot.root != null)
        {
            mTrans.parent = UIDragDropRoot.root;
        }


        Vector3 pos = mTrans.localPosition;
        mTrans.localPosition = pos;

        // Disable spring movement
        TweenPosition tp = GetComponent<TweenPosition>();
        if (tp != null)
        {
            tp.enabled = false;
        }

        SpringPosition sp = GetComponent<SpringPosition>();
        if (sp != null)
        {
            sp.enabled = false;
        }

        NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
    }

    void OnDragDrogMove(Vector3 delta)
    {
        mTrans.localPosition += delta;
    }

    /// <summary>
    /// Dropping on a different formation slot calls SetHeroEnterCamp with this hero's uid, pos and
    /// tid plus the target's muid, pos and mtid. Dropping on the same slot, on anything else or on
    /// nothing calls MSGCloseItem. The clone is destroyed in every case.
    /// </summary>
    void OnDragDropRelease(GameObject surface)
    {
        if (surface != null)
        {
            EmbattleFormationPos emf = surface.GetComponent<EmbattleFormationPos>();

            if (emf != null)
            {
                if (emf.pos != pos)
                {
                    ebsWCom.SetHeroEnterCamp(uid, pos, tid, emf.muid, emf.pos, emf.mtid);
                }
                else
                {
                    ebsWCom.MSGCloseItem(uid);
                }
            }
            else
            {
                this.ebsWCom.MSGCloseItem(uid);
            }
        }
        else
        {
            this.ebsWCom.MSGCloseItem(uid);
        }
        NGUITools.Destroy(gameObject);
    }

}
