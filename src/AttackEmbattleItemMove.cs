/*
 * Lets a filled formation slot be dragged. On drag start the slot clones its item under the
 * window's MovePart, adds this component to the clone, copies uid, tid, pos, tfw, heroType and
 * playerID onto it and hands the touch to it. The clone records the touch id, turns off its own
 * button or collider, and follows each drag delta scaled by the UIRoot pixel adjustment. On
 * release it calls SetHeroEnterCamp or MSGCloseItem on the window and then destroys itself. Press,
 * hover and select events only tween the slot item's scale.
 */
using UnityEngine;
/// <summary>
/// Drag-and-drop for a slot of the attack formation: dragging a placed hero spawns a copy of its
/// slot item that follows the touch; dropping it on another slot asks the attack window to move or
/// swap the heroes.
/// </summary>
public class AttackEmbattleItemMove : MonoBehaviour {
    /// <summary>
    /// The hero id sent to the window when heroType is Mine; a slot whose uid is 0 cannot start a
    /// drag.
    /// </summary>
    [HideInInspector]
    public ulong uid;
    [HideInInspector]
    public int tid;
    /// <summary>
    /// Slot index; a drop whose target slot has the same pos counts as a drop on itself.
    /// </summary>
    [HideInInspector]
    public int pos;
    [HideInInspector]
    public EmbattleProxy.HeroType heroType = EmbattleProxy.HeroType.Mine;
    /// <summary>
    /// Window that gets MSGSelectItem, SetHeroEnterCamp and MSGCloseItem; its attackObj holds the
    /// MovePart parent of the dragged copy.
    /// </summary>
    [HideInInspector]
    public AttackEmbattleWndComponent tfw;
    /// <summary>
    /// Sent in place of uid in every window call when heroType is not Mine.
    /// </summary>
    [HideInInspector]
    public uint playerID;

    // 其他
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
	/// <summary>
	/// int.MinValue means no touch owns this instance; OnDragDropStart sets it only on the copy, so
	/// the slot itself ignores OnDrag and OnDragEnd and can start a new drag.
	/// </summary>
	int mTouchID = int.MinValue;

	Vector3 hover = new Vector3(1f, 1f, 1f);
	/// <summary>
	/// A press shrinks the slot item to 80% of mScale; hover keeps it at 100%.
	/// </summary>
	Vector3 pressed = new Vector3(0.8f, 0.8f, 0.8f);
	float duration = 0.2f;
	/// <summary>
	/// Rest scale that tweens return to; pressed and hover are multiplied into it with
	/// Vector3.Scale, so with the defaults a press tweens to 0.8 and a release to 1.
	/// </summary>
	Vector3 mScale = Vector3.one;

	Transform tweenTarget;
	/// <summary>
	/// When false, a press only records mPressTime and no tween runs; nothing in this class sets it
	/// to false.
	/// </summary>
	bool isMove = true;

	protected virtual void Start ()
	{
		mTrans = transform;
		mCollider = GetComponent<Collider>();
		mCollider2D = GetComponent<Collider2D>();
		mButton = GetComponent<UIButton>();
		mDragScrollView = GetComponent<UIDragScrollView>();
	}

    /// <summary>
    /// Stops any scale tween and sets it back to mScale, so a slot item disabled mid-press is not
    /// left shrunk.
    /// </summary>
    void OnDisable ()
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

    /// 英雄状态改变
    void OnPress(bool isPressed)
    {
        if (isPressed) 
        { 
            mPressTime = RealTime.time; 
        }
        if (!isMove)
        {
            return;
        }

        // Tweens run only while the slot holds an item; tweenTarget is kept after the first
        // lookup.
        if (enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
        {
            if (tweenTarget == null) 
            {
                tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
            }
            TweenScale.Begin(
                tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) :
                UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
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
            TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale)
                .method = UITweener.Method.EaseInOut; 
        }
    }
   
    void OnSelect (bool isSelected) 
    { 
        if (enabled)
        {
            // Gaining selection by mouse or touch does nothing; losing it, or any change under the
            // controller scheme, is handled as hover.
            if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller) 
            {
                OnHover(isSelected); 
            }
        }
    }
   
    void OnEnable ()
    {
        if (isMove && tweenTarget != null) 
        {
            OnHover(UICamera.IsHighlighted(gameObject));
        } 
    }
     
	/// <summary>
	/// The slot itself never moves. A copy of its slot item is made under MovePart and becomes the
	/// drag target for this touch.
	/// </summary>
	void OnDragStart ()
	{
        //创建temp用于转移拖拽的使用
        if (!enabled || mTouchID != int.MinValue)
            return;
        Vector2 delta = UICamera.currentTouch.delta;
        if (uid == 0)
        {
			return;
		}
        // The copy is parented to MovePart under tfw.attackObj and placed at the slot's local
        // position.
        GameObject go = NGUITools.AddChild(PublicFunction.GetComponentByLocalPath<Transform>(tfw.attackObj, "MovePart").gameObject, gameObject.GetComponent<EmbattleFormationPos>().item);
        // The copy's own press scaling and scale tween are turned off and its scale reset to one,
        // so it keeps full size while dragged.
        UIButtonScale buttonScale = go.GetComponent<UIButtonScale>();
        if (buttonScale != null)
        {
            buttonScale.enabled = false;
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
        // NGUI sends the rest of this touch's OnDrag and OnDragEnd to the dragged object, so from
        // here on the copy gets them.
        UICamera.currentTouch.dragged = go;
        go.AddComponent<AttackEmbattleItemMove>();
        AttackEmbattleItemMove em = go.GetComponent<AttackEmbattleItemMove>();

        em.tid = gameObject.GetComponent<AttackEmbattleItemMove>().tid;
        em.uid = gameObject.GetComponent<AttackEmbattleItemMove>().uid;
        em.pos = gameObject.GetComponent<AttackEmbattleItemMove>().pos;
        em.tfw = gameObject.GetComponent<AttackEmbattleItemMove>().tfw;
        em.heroType = gameObject.GetComponent<AttackEmbattleItemMove>().heroType;
        em.playerID = gameObject.GetComponent<AttackEmbattleItemMove>().playerID;
        // Start and OnDragDropStart are called at once so the copy has its component fields and
        // this touch id before the next drag event.
        em.Start();
        em.OnDragDropStart();
        tfw.MSGSelectItem(uid);

	}
   
    void OnDrag (Vector2 delta) 
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) 
        {
            return;
        }

        // mRoot is set only in OnDragDropStart, which runs only on the copy, and the copy is the
        // only instance that passes the touch check.
        OnDragDrogMove((Vector3)delta * mRoot.pixelSizeAdjustment);
    }

	void OnDragEnd ()
	{
        if (!enabled || mTouchID != UICamera.currentTouchID) 
        {
            return;
        }
        OnDragDropRelease(UICamera.hoveredObject);
	}

    //转移拖拽全靠它
    void OnDragDropStart ()
    {
        if (mDragScrollView != null)
        {
            mDragScrollView.enabled = false;
        }

        // Only the first of button, 3D collider or 2D collider found is disabled.
        if (mButton != null) 
        {
            mButton.isEnabled = false;
        }
        else if (mCollider != null) 
        {
            mCollider.enabled = false; 
        }
        else if  (mCollider2D != null) 
        {
            mCollider2D.enabled = false; 
        }

        mTouchID = UICamera.currentTouchID;
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);


        // Without a UIDragDropRoot the copy stays under MovePart.
        if (UIDragDropRoot.root != null)
        {
            mTrans.parent = UIDragDropRoot.root;
        }

        Vector3 v = mTrans.localPosition;
        mTrans.localPosition = v;

        TweenPosition tp = GetComponent<TweenPosition>();
        if (tp != null) { tp.enabled = false; }

        SpringPosition sp = GetComponent<SpringPosition>();
        if (sp != null) { sp.enabled = false; }

        NGUITools.MarkParentAsChanged(gameObject);
        
        // Asks the table above the copy, if any, to lay out its children again now that the copy
        // has moved.
        if (mTable != null)
        {
            mTable.repositionNow = true;
        }

        if (mGrid != null) 
        {
            mGrid.repositionNow = true; 
        }
    }
    //跟随手指移动
    void OnDragDrogMove (Vector3 delta)
    {
        mTrans.localPosition += delta;
    }

	//放置判定
    void OnDragDropRelease (GameObject surface)
    {
        // Each side's id is uid (muid on the target slot) for a Mine hero and playerID otherwise.
        // Example: an own hero with uid 5 at pos 1 dropped on pos 3, which holds another player's
        // hero with playerID 9, calls SetHeroEnterCamp(5, 1, 9, 3, Mine, that type).
        ulong danUid = 0;
        ulong outUid = 0;
        if (surface != null) 
        { 
			EmbattleFormationPos ep = surface.GetComponent<EmbattleFormationPos>();
            if (ep != null)
            {
                // Dropping onto the hero's own slot, onto a non-slot object or onto nothing
                // closes the item instead of swapping.
                if (ep.pos != pos)
                {
                    if (this.heroType == EmbattleProxy.HeroType.Mine)
                        danUid = uid;
                    else
                        danUid = playerID;
                    if (ep.heroType == EmbattleProxy.HeroType.Mine)
                        outUid = ep.muid;
                    else
                        outUid = ep.playerID;

                    tfw.SetHeroEnterCamp(danUid, pos, outUid, ep.pos, this.heroType, ep.heroType);
                }
                else
                {
                    if (this.heroType == EmbattleProxy.HeroType.Mine)
                        tfw.MSGCloseItem(uid, this.heroType);
                    else
                        tfw.MSGCloseItem(playerID, this.heroType);
                }
            }
            else
            {
                if (this.heroType == EmbattleProxy.HeroType.Mine)
                    tfw.MSGCloseItem(uid, this.heroType);
                else
                    tfw.MSGCloseItem(playerID, this.heroType);
            }
        }
        else
        {
            if (this.heroType == EmbattleProxy.HeroType.Mine)
                tfw.MSGCloseItem(uid, this.heroType);
            else
                tfw.MSGCloseItem(playerID, this.heroType);
        }
        // The copy is destroyed whatever the drop outcome; the slot itself is left as it was.
        NGUITools.Destroy(gameObject);
    }	
}
