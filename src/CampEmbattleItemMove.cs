using UnityEngine;

/// <summary>
/// Lives on a slot of the camp battle formation; dragging it spawns a copy of the slot's hero item
/// that carries its own instance of this script and follows the finger until released.
/// </summary>
public class CampEmbattleItemMove : MonoBehaviour
{
    Transform mTrans;
    Transform mParent;
    Collider mCollider;
    Collider2D mCollider2D;
    UIButton mButton;
    UIRoot mRoot;
    UIGrid mGrid;
    UITable mTable;

    Vector3 hover = new Vector3(1f, 1f, 1f);
	Vector3 pressed = new Vector3(0.8f, 0.8f, 0.8f);   // 下标缩小值
	float duration = 0.2f;  // 下标缩小所需要的时间
	Vector3 mScale = Vector3.one;
	bool isMove = true;
	float mPressTime;

	private UIDragScrollView mDragScrollView;
	private Transform tweenTarget;

	/// We need to verify that the touch actually started on top of the object
	int mTouchID = int.MinValue;


	[HideInInspector]
	public ulong uid;
	[HideInInspector]
	public int tid;

	[HideInInspector]
	public int pos;

	[HideInInspector]
	public UI_CampEmbattle tfw;

    void Start()
	{
		mTrans = transform;
		// Only one of button or collider is disabled on drag start, in that order of preference,
		// so the clone ignores its own touches while being dragged.
		mCollider = GetComponent<Collider>();
		mCollider2D = GetComponent<Collider2D>();
		mButton = GetComponent<UIButton>();
		mDragScrollView = GetComponent<UIDragScrollView>();
	}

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
			mPressTime = RealTime.time;
		}

		// Scale tweens act on the portrait held by the slot, not on the slot itself, so an empty
		// slot never tweens.
		if (isMove && enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
		{
			if (tweenTarget == null)
				tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;

			TweenScale ts = TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : 
				(UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale));
			ts.method = UITweener.Method.EaseInOut;
		}
	}

	void OnHover (bool isOver)
	{
		if (enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null)
		{
			if (tweenTarget == null)
				tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;

			// Tween the scale of the hovered item
			TweenScale ts = TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale);
			ts.method = UITweener.Method.EaseInOut;
		}
	}

	void OnSelect (bool isSelected)
	{
		if (enabled)
		{
			if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller) OnHover(isSelected);
		}
	}

	void OnEnable()
	{
		if (isMove && tweenTarget != null) 
			OnHover(UICamera.IsHighlighted(gameObject));
	}

	#region DragDrop Item
	void OnDragStart()
	{
        // A set touch id means this instance is already the dragged copy; the slot only spawns
        // copies.
        if (!enabled || mTouchID != int.MinValue)
            return;

		Vector2 pressPos = UICamera.currentTouch.delta;
		// Uid zero marks a slot with no hero, so there is nothing to drag.
		if(uid==0)
		{
			return;
		}
        // The copy is parented under the window's move layer and placed at the slot's local
        // position so it starts exactly over the slot.
        GameObject go = NGUITools.AddChild(tfw.transform.Find("MyHeroInfo/MovePart").gameObject, gameObject.GetComponent<EmbattleFormationPos>().item);
        UIButtonScale buttonHover = go.GetComponent<UIButtonScale>();
        if (buttonHover != null)
        {
            buttonHover.enabled = false;
        }

        TweenScale ts = go.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.value = mScale;
            ts.enabled = false;
        }
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = gameObject.GetComponent<EmbattleFormationPos>().transform.localPosition;

		// Set the scale to maintain the same size
		go.transform.localScale = Vector3.one;

        // Handing the copy to the current touch makes NGUI route the following OnDrag and
        // OnDragEnd events to it instead of this slot.
        UICamera.currentTouch.dragged = go;

        // add script
        go.AddComponent<CampEmbattleItemMove>();
		CampEmbattleItemMove copy = go.GetComponent<CampEmbattleItemMove>();
		copy.tid = GetComponent<CampEmbattleItemMove>().tid;
		copy.uid = GetComponent<CampEmbattleItemMove>().uid;
		copy.pos = GetComponent<CampEmbattleItemMove>().pos;
        copy.tfw = GetComponent<CampEmbattleItemMove>().tfw;
        // Start is called by hand because the fresh component's Start has not run yet, and
        // OnDragDropStart needs mTrans and the button or colliders it caches.
        copy.Start();
        
        copy.OnDragDropStart();
        tfw.MSGSelectItem(uid);
    }

    void OnDrag(Vector2 delta)
    {
		// Only the touch that started the drag may move the copy; other fingers are ignored.
		if (!enabled || mTouchID != UICamera.currentTouchID)
            return;

        // Scaling by the root's pixel size adjustment converts screen pixels into UI units, so the
        // copy stays under the finger at any resolution.
        OnDragDrogMove((Vector3)delta * mRoot.pixelSizeAdjustment);
	}

    void OnDragEnd()
    {
        if (!enabled || mTouchID != UICamera.currentTouchID)
            return;

        // Notify the widget that the drag has finished
        OnDragDropRelease(UICamera.hoveredObject);
    }
    #endregion
    #region Drag and Drop
    /// <summary>
    /// Drag and drop item implementation.
    /// </summary>
    void OnDragDropStart()
    {
        // Disable the drag scroll view
        if (mDragScrollView != null) mDragScrollView.enabled = false;

        // Disable the button
        if (mButton != null) mButton.isEnabled = false;
        else if (mCollider != null) mCollider.enabled = false;
        else if (mCollider2D != null) mCollider2D.enabled = false;

		// Remember the pressed id
		mTouchID = UICamera.currentTouchID;

		// Remember the object's parent
		mParent = mTrans.parent;

		// Find the root for drag and drop operations
		mRoot = NGUITools.FindInParents<UIRoot>(mParent);
		// mRoot must be found here before the first OnDrag, which dereferences it.
		mTable = NGUITools.FindInParents<UITable>(mParent);

		// Re-parent the item
		if (UIDragDropRoot.root != null)
			mTrans.parent = UIDragDropRoot.root;

		// Reassigns the position after re-parenting so the move is applied at once.
		Vector3 pos = mTrans.localPosition;
		mTrans.localPosition = pos;

		TweenPosition tp = GetComponent<TweenPosition>();
		if (tp != null) tp.enabled = false;

        SpringPosition sp = GetComponent<SpringPosition>();
        if (sp != null) sp.enabled = false;

		// Notify the widget that the parent has changed
		NGUITools.MarkParentAsChanged(gameObject);
		
		if (mTable != null) mTable.repositionNow = true;
		if (mGrid != null) mGrid.repositionNow = true;
	}
	private void OnDragDrogMove(Vector3 delta)
    {
        mTrans.localPosition += delta;
	}
	/// <summary>
	/// Dropping on a different slot asks the window to swap or place heroes; dropping anywhere
	/// else, or back on the same slot, just closes the selection. The copy is always destroyed
	/// afterwards.
	/// </summary>
	void OnDragDropRelease(GameObject surface)
	{
		if (surface != null)
		{
			EmbattleFormationPos item = surface.GetComponent<EmbattleFormationPos>();
            if (item != null)
            {
				// Same position means the hero was dropped back where it came from, so no lineup
				// change is sent.
				if(item.pos != this.pos)
				{
					tfw.SetHeroEnterCamp(uid,pos,tid,item.muid,item.pos,item.mtid);
				}
				else
				{
					tfw.MSGCloseItem(uid);
				}
            }
            else
            {
                tfw.MSGCloseItem(uid);
            }
		}
		else
		{
			tfw.MSGCloseItem(uid);
		}
		NGUITools.Destroy(gameObject);
    }
    #endregion

	void Update()
	{
	}
}
