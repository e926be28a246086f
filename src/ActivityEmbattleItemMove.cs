/*
 * Drag and drop for hero slots in an activity formation. Pressing or hovering a slot tweens the
 * scale of the hero item held by the slot's EmbattleFormationPos. A drag longer than 10 units
 * clones that item under the window's movePar and gives the clone its own copy of this script,
 * which follows the touch. On release, the clone either asks the window to swap heroes or to close
 * the selection, and then destroys itself. A shorter drag is sent on as a click.
 */
using UnityEngine;

/// <summary>
/// Attaching a script like this to an object provides it with rudimentary drag and drop functionality.
/// </summary>

public class ActivityEmbattleItemMove : MonoBehaviour
{
	[HideInInspector]
	public UI_EmbattleHeroItem item;
	[HideInInspector]
	public ulong uid;
	[HideInInspector]
	public int tid;
	[HideInInspector]
	public bool ifEmbattle;
	[HideInInspector]
	public int pos;
	[HideInInspector]
	public UI_ActivityEmbattleWnd ebsWCom;
	
	private bool isMove = true;
	// Cached transform.
	Transform mTrans;
	
	// Cached events
	Transform mParent;
	Collider mCollider;
	Collider2D mCollider2D;
	UIButton mButton;
	UIRoot mRoot;
	UIGrid mGrid;
	UITable mTable;
	float mPressTime = 0f;
	
	UIDragScrollView mDragScrollView;
	
	[System.NonSerialized]
	int mTouchID = int.MinValue;
	
	Vector3 hover = new Vector3( 1f, 1f, 1f );
	/// <summary>
	/// Pressed scale is mScale times 0.8; with mScale at one that gives (0.8, 0.8, 0.8), and the
	/// hover factor of 1 leaves the scale unchanged.
	/// </summary>
	Vector3 pressed = new Vector3( 0.8f, 0.8f, 0.8f );
	private float duration = 0.2f;
	Vector3 mScale = Vector3.one;
	Transform tweenTarget;
	
	
	/// <summary>
	/// Also called by hand on a freshly added clone, so these cached references exist before
	/// OnDragDropStart runs in the same frame.
	/// </summary>
	protected virtual void Start ()
	{
		mTrans = transform;
		mCollider    = GetComponent<Collider>();
		mCollider2D  = GetComponent<Collider2D>();
		mButton = GetComponent<UIButton>();
		
		mDragScrollView = GetComponent<UIDragScrollView>();
	}
	
	/// <summary>
	/// Puts the tweened item back at base scale and stops the tween, so a slot disabled mid-press
	/// is not left shrunk.
	/// </summary>
	void OnDisable ()
	{
		if ( tweenTarget != null )
		{
			TweenScale ts = tweenTarget.GetComponent<TweenScale>();
			
			if ( ts != null ){
				ts.value = mScale;
				ts.enabled = false;
			}
		}
	}
	
	void OnPress (bool isPressed)
	{
		if (isPressed)mPressTime =RealTime.time;
		
		// The tween targets the hero item on this slot, not the slot itself; an empty slot (null
		// item) gets no scaling.
		if (isMove && enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null )
		{
			if ( tweenTarget == null ){
				tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
			}
			
			// Example: pressed gives Scale(one, 0.8) = 0.8; released while highlighted gives the
			// hover scale, which is 1; released otherwise gives mScale.
			Vector3 scale = isMove ?
				isPressed ? Vector3.Scale( mScale, pressed ) : UICamera.IsHighlighted( gameObject ) ? Vector3.Scale( mScale, hover ) : mScale
					: 
						UICamera.IsHighlighted( gameObject ) ? Vector3.Scale( mScale, hover ) : mScale;
			
			TweenScale tc = TweenScale.Begin( tweenTarget.gameObject, duration,scale);
			
			
			tc.method = UITweener.Method.EaseInOut;
		}
	}
	
	void OnHover (bool isOver)
	{
		if ( enabled && gameObject.GetComponent<EmbattleFormationPos>().item != null )
		{
			if ( tweenTarget == null ){
				tweenTarget = gameObject.GetComponent<EmbattleFormationPos>().item.transform;
			}
			
			TweenScale tc = TweenScale.Begin( tweenTarget.gameObject, duration, isOver ? Vector3.Scale( mScale, hover ) : mScale );
			
			tc.method = UITweener.Method.EaseInOut;
			
		}
	}
	
	void OnSelect (bool isSelected)
	{
		if (enabled)
		{
			// Update the scale of the tweened object
			if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller)
				OnHover(isSelected);
		}
	}
	
	void OnEnable ()
	{
		if (isMove && tweenTarget != null)OnHover( UICamera.IsHighlighted(gameObject) );
		
	}
	
	/// <summary>
	/// Start the drag event and perform the drag.
	/// </summary>
	void OnDragStart ()
	{
		// Ignores new drag starts while this instance already tracks a touch.
		if (!enabled || (mTouchID != int.MinValue ))
			return;
		
		// sqrMagnitude above 100 means the touch moved more than 10 units in total; anything
		// shorter is forwarded as OnClick to the pressed object.
		if(UICamera.currentTouch.totalDelta.sqrMagnitude >100 )
		{
			Vector2 delta = UICamera.currentTouch.delta;
			// A uid of 0 marks a slot with no hero, so there is nothing to drag.
			if (uid == 0)
				return;
			
			GameObject dvi = NGUITools.AddChild(ebsWCom.movePar, gameObject.GetComponent<EmbattleFormationPos>().item);
			
			// The clone's button scale and copied tween are switched off and its scale set to one,
			// so it does not carry over the pressed shrink.
			dvi.GetComponent<UIButtonScale>().enabled = false;
			TweenScale ts = dvi.GetComponent<TweenScale>();
			if ( ts != null ){
				ts.value = mScale;
				ts.enabled = false;
			}
			
			dvi.transform.localScale = Vector3.one;
			dvi.transform.localPosition = gameObject.GetComponent<EmbattleFormationPos>().transform.localPosition;
			dvi.transform.localScale = Vector3.one;
			dvi.GetComponent<UI_EmbattleHeroItem>().moveSp.gameObject.SetActive(true);
			// Sends the rest of this touch's drag events to the clone instead of this slot.
			UICamera.currentTouch.dragged = dvi.transform.gameObject;
			dvi.AddComponent<ActivityEmbattleItemMove>();
			
			ActivityEmbattleItemMove ds = dvi.GetComponent<ActivityEmbattleItemMove>();
			ds.tid = GetComponent<ActivityEmbattleItemMove>().tid;
			ds.uid = GetComponent<ActivityEmbattleItemMove>().uid;
			ds.pos = GetComponent<ActivityEmbattleItemMove>().pos;
			ds.ebsWCom = GetComponent<ActivityEmbattleItemMove>().ebsWCom;
			// Start is called before OnDragDropStart so the clone's cached fields are set;
			// OnDragDropStart then records the touch id that OnDrag and OnDragEnd check.
			ds.Start();
			ds.OnDragDropStart();
			
			ebsWCom.MSGSelectItem(uid);
		}
		else
		{
			UICamera.Notify(UICamera.currentTouch.pressed, "OnClick",null);
		}
	}
	
	/// <summary>
	/// Drag the object along the plane.
	/// </summary>
	void OnDrag(Vector2 delta)
	{
		if (enabled&&mTouchID == UICamera.currentTouchID)
		{
			// The screen-pixel delta is scaled by the root's pixelSizeAdjustment into UI units;
			// mRoot is set in OnDragDropStart.
			OnDragDrogMove(delta * mRoot.pixelSizeAdjustment);
		}
	}
	
	/// <summary>
	/// Drop the dragged object onto the specified object.
	/// </summary>
	void OnDragEnd()
	{
		if (enabled&&mTouchID == UICamera.currentTouchID)
		{
			OnDragDropRelease(UICamera.hoveredObject);
		}
	}

	/// <summary>
	/// Start the drag event.
	/// </summary>
	void OnDragDropStart()
	{
		// Automatically disable the scroll view
		
		if (mDragScrollView != null)mDragScrollView.enabled = false;
		
		
		// Turning off the clone's button or collider stops it from catching touches, so the object
		// under the finger can be a slot.
		if (mButton != null)mButton.isEnabled = false;
		else
		{
			if (mCollider != null)mCollider.enabled = false;
			else if (mCollider2D != null)mCollider2D.enabled = false;
		}
		mTouchID = UICamera.currentTouchID;
		// Parent should be the panel so that this object isn't clipped
		mParent = mTrans.parent;
		mRoot   = NGUITools.FindInParents<UIRoot>(mParent);
		mTable  = NGUITools.FindInParents<UITable>(mParent);
		
		
		// Re-parent this object to the UIDragDropRoot
		
		if (UIDragDropRoot.root != null)
		{
			
			
			// Moving the clone under the drag-drop root keeps it from being clipped by its old
			// parent.
			mTrans.parent = UIDragDropRoot.root;
		}
		
		Vector3 pos = mTrans.localPosition;
		mTrans.localPosition = pos;
		
		// Disable all tweeners
		TweenPosition tp = GetComponent<TweenPosition>();
		if (tp != null)tp.enabled = false;
		SpringPosition sp = GetComponent<SpringPosition>();
		if (sp != null)sp.enabled = false;
		NGUITools.MarkParentAsChanged(gameObject);
		
		// Refresh parent scaling
		if (mTable != null)mTable.repositionNow = true;
		if (mGrid  != null)mGrid.repositionNow = true;
	}
	
	/// <summary>
	/// Drag the object along the plane.
	/// </summary>
	
	void OnDragDrogMove (Vector3 delta)
	{
		mTrans.localPosition += delta;
	}
	
	/// <summary>
	/// Drop the dragged object onto the specified object.
	/// </summary>
	
	void OnDragDropRelease (GameObject surface)
	{
		// A different slot triggers SetHeroEnterCamp with both slots' uid, pos and tid. The same
		// slot, a non-slot or empty space closes the selection instead. The clone is destroyed in
		// every case.
		if (surface != null )
		{
			EmbattleFormationPos et = surface.GetComponent<EmbattleFormationPos>();
			if(et!=null)
			{
				if(pos != et.pos)
				{
					
					ebsWCom.SetHeroEnterCamp(uid,pos,tid, et.muid, et.pos, et.mtid);
				}
				else{
					ebsWCom.MSGCloseItem(uid);
				}
			}
			else
			{
				ebsWCom.MSGCloseItem(uid);
			}
		}else
		{
			ebsWCom.MSGCloseItem(uid);
		}
		NGUITools.Destroy(gameObject);
	}
}
