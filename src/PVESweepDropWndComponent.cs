/*
 * Builds the window that shows the result of a PVE sweep, then tears it down when the player
 * confirms. ShowDrops creates one row per round from sweepItem, plus a totals row from
 * allSweepInfoItem when there are more than OnePagShowCount rounds, and hides each row's info.
 * After a 0.1 s delay it starts ShowItemAnim(0), which fades rows in one at a time and scrolls the
 * table once the revealed height exceeds the clip height. Each fade's finish triggers the next
 * index, and tapping topSprite makes the next step reveal everything left. When the chain ends,
 * scrolling is enabled and ShowItemGetInfo attaches the background tap to OnClickSureBtn, which
 * notifies other systems and destroys the window.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System.Collections.Generic;
using SanGuo.DB;

public class PVESweepDropWndComponent : MonoBehaviour {

	public UIButton sureBtn;
	public GameObject sweepItem;
	public UITable tableItems;
	public UISprite bgSprite;
	public UIScrollView scrollView;

	public Vector3 tableViewPos;
	public GameObject allSweepInfoItem;
	public UISprite topSprite;

	private ChapterSceneWndComponent mChapterSceneWndcomp;

    public GameObject itemGetInfo;

    /// <summary>
    /// Scale given to every drop icon placed in a round row or the totals row.
    /// </summary>
    private Vector3 iconScale = new Vector3 (.7f, .7f, .7f);

	/// <summary>
	/// Height given to a round row's two background sprites when that round shows at least one
	/// icon.
	/// </summary>
	public float itemDurHeight = 160 ;
	private Vector3 scrollViewPos = Vector3.zero;
	private Vector3 tablePos = Vector3.zero;
	private bool isFrist = true;
    /// <summary>
    /// Set by clickTopSprite and read by the next ShowItemAnim step, which then reveals all
    /// remaining rows at once instead of fading them.
    /// </summary>
    private bool hasClickTopSprite = false;
	private Vector3 mDestPos;
	private bool startItemAnim;
	/// <summary>
	/// Table's local y after the delayed layout in ShowDrops; scroll targets are computed from this
	/// base, not from the current position.
	/// </summary>
	private float tableItemsPosY;
	/// <summary>
	/// Round rows in round order. ShowItemAnim walks it by index, and OnClickSureBtn destroys and
	/// clears it.
	/// </summary>
	private List<GameObject> objs = new List<GameObject>();
	/// <summary>
	/// Fade duration in seconds for each round row; the scroll tween and the round-label delay take
	/// 40% of it (0.08 s).
	/// </summary>
	private float durTime = .2f;
	/// <summary>
	/// Horizontal and vertical spacing between icons: column n sits at n*90 and grid row r at
	/// -r*100.
	/// </summary>
	private float iconWidth = 90f;
	private float iconHeight = 100f;
	/// <summary>
	/// Number of rounds that fit without a totals row; rows below this index fade in without
	/// scrolling the table.
	/// </summary>
	public int OnePagShowCount = 2;
	void Start () {
		
	}
	/// <summary>
	/// Confirm handler, wired to the background in ShowItemGetInfo. It clears the player's
	/// pending-sweep flag, broadcasts refreshes, and destroys the rows and this window.
	/// </summary>
	public void OnClickSureBtn(GameObject obj){
		PlayerProxy ppyp = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		if (ppyp != null) {
			ppyp.hasPVESweep = false;
		}
        Facade.Instance.SendNotification((int)ENotifyType.MainSceneShowPveWnd, false);
        Facade.Instance.SendNotification ((int)ENotifyType.RefreshUserInfo);
        Facade.Instance.SendNotification ((int)ENotifyType.RefreshUserTili);
        Facade.Instance.SendNotification((int)ENotifyType.ReconnectPVERedDot);
		// Row objects are destroyed explicitly and the list cleared, because they are tracked
		// separately from this window's own lifetime.
		for (int i = 0; i < objs.Count; i++) {
			Destroy (objs [i]);
		}
		objs.Clear ();
		Game.GetAudioManager ().PlayUIAudio (SFXDefine.eSFXSound_cs_queding, 0);
		this.gameObject.SetActive (false);
        // Lets the chapter window recompute its sweep count and experience display after the
        // rewards were applied.
        if (mChapterSceneWndcomp != null)
        {
            mChapterSceneWndcomp.InitSweepCount();
            mChapterSceneWndcomp.UpdateExp();
        }
        // When a forced guide step is pending, the guide takes over: the top loading window opens
        // with GuideFadeInSceneLoadingEnd as its fade-in callback. Otherwise the special shop
        // popup is offered.
        GuideProxy guideproxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
		guideproxy.ReadyForGuide ();
        if (guideproxy.topForceGuideStep != null)
        {
            PVEProxy pveproxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            if (pveproxy != null)
            {
                pveproxy.pveSceneFromGuide = false;
            }
            Facade.Instance.SendNotification(NotifyConst.OPEN_JXTOP_LEADING_WND, new TopLoadingWnd.SceneLoadingFadeInEnd(GuideFadeInSceneLoadingEnd));

        }
        else
        {
            MallProxy.OpenSpecialShopShow();
        }

		// The flag on the chapter window is set after the destroy call; it only touches the stored
		// reference, not this component's state.
		DestroyImmediate (this.gameObject);
		if (mChapterSceneWndcomp != null) {
			mChapterSceneWndcomp.sweepHasShow = true;
		}
    }
	/// <summary>
	/// Fade-in callback for the guide path: it closes every window except the top one, switches to
	/// the main scene and opens its window at the highest UI layer.
	/// </summary>
	public void GuideFadeInSceneLoadingEnd()
	{ 
		Game.GetUIManager ().CloseAllWndExceptTop ();

		Game.GetScenesManager ().ChangeScene (MainScene.NAME, null);
		Game.GetUIManager ().OpenWnd (MainSceneWnd.NAME, false, false, null,EUILayer.MaxLayer);
    }
	
	void Update () {
		
	}
    /// <summary>
    /// 展示掉落界面
    /// </summary>
    /// <param name="dropList">每次掉落详情</param>
    /// <param name="chapterSceneWndcomp">章节场景窗口</param>
    public void ShowDrops(List<NGPVEDropItem> dropList, ChapterSceneWndComponent chapterSceneWndcomp)
    {
        // The item progress panel is shown at the start; ShowItemGetInfo fills it once the reveal
        // finishes.
        if (itemGetInfo != null)
        {
            itemGetInfo.SetActive(true);
        }
		mAllItemObj = null;
		startItemAnim = false;

		// Removes a scroll tween left over from an earlier showing, so the table is not moved by a
		// stale animation.
		TweenPosition oldTween = tableItems.gameObject.GetComponent<TweenPosition> ();
		if (oldTween != null) {
			Destroy (oldTween);
			oldTween = null;
		}

		// Pending player level-up: the upgrade window opens on the top layer and the static flag
		// is cleared, so it opens only once.
		if (PlayerLvUpProxy.IfRefresh) {
			PlayerLvUpProxy ldp=Facade.Instance.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
			PlayerLvUpProxy.UpgradeData ud=new PlayerLvUpProxy.UpgradeData();
			ud.typeWnd=UI_UpgradeWnd.TypeWnd.Player;
			ud.playerLv=ldp.playerLvUpData;
			Game.GetUIManager ().OpenWnd (UpgradeWnd.NAME, true, false, ud,EUILayer.MaxLayer);
			PlayerLvUpProxy.IfRefresh=false;
		}
		mChapterSceneWndcomp = chapterSceneWndcomp;
        // Totals across all rounds: non-gold coins and items keyed by tid, experience summed, and
        // gold summed separately into coinExp.
        Dictionary<uint, NGTPVEDrop> tmpCoinList = new Dictionary<uint, NGTPVEDrop>();
        Dictionary<uint, NGTPVEDrop> tmpItemList = new Dictionary<uint, NGTPVEDrop>();
        uint heroExp = 0;
        uint roleExp = 0;
		uint coinExp = 0;
		for (int i = 0; i < dropList.Count; i++)
        {
            NGPVEDropItem oligarchDropProp = dropList[i];

            GameObject itemObject = GameObject.Instantiate(sweepItem) as GameObject;
            objs.Add(itemObject);
            // The row is built before this round's drops are merged. The totals add counts into
            // the first NGTPVEDrop seen for each tid, which is an object from an earlier round's
            // list, so building rows afterwards could show summed counts.
            InitDropItemInfo(i,oligarchDropProp, itemObject);
            roleExp+=oligarchDropProp.role_exp;
			heroExp+=oligarchDropProp.hero_exp;

            for (int j = 0; j < oligarchDropProp.drops.Count; j++)
            {
                NGTPVEDrop drop = oligarchDropProp.drops[j];
                if (tmpItemList.ContainsKey(drop.tid))
                {
                    tmpItemList[drop.tid].count += drop.count;
                }
                else
                {
                    tmpItemList.Add(drop.tid, drop);
                }
            }
            for (int j = 0; j < oligarchDropProp.coinDrops.Count; j++)
            {
                NGTPVEDrop coinDrop = oligarchDropProp.coinDrops[j];
				// Coin entries with tid or count of zero are skipped. Gold only adds to the total
				// shown on the coin label and never gets an icon.
				if (coinDrop.tid != 0 && coinDrop.count != 0) {
					if (coinDrop.tid == (uint)MoneyType.MT_GOLD) {
						coinExp += coinDrop.count;
					} else {
						if (tmpCoinList.ContainsKey (coinDrop.tid)) {
							tmpCoinList [coinDrop.tid].count += coinDrop.count;
						} else {
							tmpCoinList.Add (coinDrop.tid, coinDrop);
						}
					}
				}
            }
            // Each row is parented under the table with its local transform reset, so
            // tableItems.Reposition can lay the rows out.
            Transform itemTransform = itemObject.transform;
            itemTransform.parent = tableItems.gameObject.transform;
            itemTransform.localPosition = Vector3.zero;
            itemTransform.localRotation = Quaternion.identity;
            itemTransform.localScale = Vector3.one;
            itemObject.SetActive(true);
        }

		// Example with the default of 2: three rounds get a totals row, and two rounds do not.
		if (dropList.Count > OnePagShowCount) {
			mAllItemObj = GameObject.Instantiate(allSweepInfoItem) as GameObject;
			
			InitAllDropInfo(roleExp,heroExp,coinExp,tmpCoinList,tmpItemList,mAllItemObj);
			Transform allItemTransform = mAllItemObj.transform; 
			allItemTransform.parent = tableItems.gameObject.transform;
			allItemTransform.localPosition = Vector3.zero;
			allItemTransform.localRotation = Quaternion.identity;
			allItemTransform.localScale = Vector3.one;
			mAllItemObj.SetActive (true);
		}

		tableItems.Reposition ();
		if (scrollView != null) {
			// The clip region height of the scroll view's panel is the threshold that revealed
			// content must exceed before the table scrolls.
			scrollViewY = scrollView.GetComponent<UIPanel> ().baseClipRegion.w;
			scrollView.enabled=false;
		}

		// Every row's info starts hidden, and its round label was already hidden in
		// InitDropItemInfo, so the animation can reveal both.
		for (int i = 0; i < objs.Count; i++) {
			GameObject itemObj=objs[i];
			GameObject info=itemObj.transform.FindChild ("info").gameObject;
			if (itemObj != null && tableItems.gameObject != null) {
				info.SetActive(false);
			}
		}

		if (mAllItemObj != null) {
			GameObject allInfo=mAllItemObj.transform.FindChild ("info").gameObject;
			allInfo.SetActive (false);
		}

		// After the delay, the table is moved to a fixed start position, with x shifted 5 units
		// left when a totals row exists. That y is recorded as the scroll base, and the reveal
		// chain starts at index 0.
		Game.GetTimeManager ().TimeDelay (0.1f,()=>{
			if(objs.Count<=OnePagShowCount){
				tableItems.gameObject.transform.localPosition=new Vector3(-240,246,0);
			}else{
				tableItems.gameObject.transform.localPosition=new Vector3(-245,246,0);
			}
			tableItemsPosY=tableItems.gameObject.transform.localPosition.y;
			tableItems.enabled=false;
			topSprite.gameObject.SetActive(true);
			UIEventListener.Get(topSprite.gameObject).onClick=clickTopSprite;
			ShowItemAnim(0);
		});

	}

	/// <summary>
	/// Running total of revealed row heights plus 10 units of spacing each; it is compared with
	/// scrollViewY to decide whether to scroll.
	/// </summary>
	private float itemAnimY;
	private float scrollViewY;
	/// <summary>
	/// One step of the reveal chain. An index past the last row finishes the chain. Otherwise it
	/// reveals row index and schedules the next index in that row's fade-finish callback.
	/// </summary>
	public void ShowItemAnim(int index){
		if (index >= objs.Count) {
			topSprite.gameObject.SetActive(false);
			if (objs.Count > OnePagShowCount) {
				GameObject allItemObj=mAllItemObj;
				if (allItemObj != null && tableItems.gameObject != null) {
					GameObject allInfo=allItemObj.transform.FindChild ("info").gameObject;
					allInfo.SetActive(true);
					// The totals row fades in over 0.8 s. If the content is now taller than the
					// clip, the table scrolls during the first 0.32 s and the fade is delayed 0.48
					// s so it starts after the scroll.
					itemAnimY+=NGUIMath.CalculateRelativeWidgetBounds (allItemObj.transform,true).size.y+10;
					allItemObj.GetComponent<UISprite>().alpha=0;
					var ta1=allItemObj.AddComponent<TweenAlpha>();
					ta1.from=0;
					ta1.to=1;
					float dur=0.8f;
					ta1.duration=dur;
					if(scrollViewY<itemAnimY){
						TweenPosition ttp=tableItems.gameObject.GetComponent<TweenPosition>();
						if(ttp!=null){
							Destroy(ttp);
							ttp=null;
						}
						ta1.delay=dur*0.6f;
						Vector3 fromt1=tableItems.gameObject.transform.localPosition;
						ttp=tableItems.gameObject.AddComponent<TweenPosition>();
						ttp.delay=0;
						ttp.duration=dur*.4f;
						ttp.worldSpace=false;
						ttp.from=fromt1;
						// Example: base y 246, clip 500, revealed height 660 gives a target y of
						// 246+160 = 406, which lifts the table so the newest row's bottom reaches
						// the clip's bottom.
						ttp.to=new Vector3(fromt1.x,tableItemsPosY+(itemAnimY-scrollViewY),fromt1.z);
					}
					// Scrolling is re-enabled and the item panel filled only when the totals fade
					// finishes, so the user cannot drag during the animation.
					ta1.onFinished.Add(new EventDelegate(()=>{
						if (scrollView != null) {
							scrollView.enabled=true;
							ShowItemGetInfo ();
						}
					}));
				}
			} else {
				if (scrollView != null) {
					scrollView.enabled=true;
					ShowItemGetInfo ();
				}
			}
		}
		else{

            // Skip path: all remaining rows are shown at full alpha and their pending fades are
            // removed. Their heights still go into itemAnimY so the totals row scroll stays
            // correct, then the chain jumps to the finish branch.
            if (hasClickTopSprite)
            {
                hasClickTopSprite = false;
				TweenPosition tableTween = tableItems.gameObject.GetComponent<TweenPosition> ();
				if (tableTween != null) {
					Destroy (tableTween);
					tableTween = null;
				}
                for(int i = index; i < objs.Count; i++)
                {
                    GameObject itemObj = objs[i];
                    if (itemObj != null && tableItems.gameObject != null)
                    {
						itemAnimY+=NGUIMath.CalculateRelativeWidgetBounds (itemObj.transform,true).size.y+10;
                        GameObject info = itemObj.transform.FindChild("info").gameObject;
                        info.SetActive(true);
                 
                        info.GetComponent<UISprite>().alpha=1;
				var ta = info.GetComponent<TweenAlpha>();
				if(ta!=null){
					Destroy(ta);
					ta=null;
				}
						
                        var roundObj = itemObj.transform.FindChild("roundNum").gameObject;
                        
                        roundObj.SetActive(true);
                    }
                }

				index=objs.Count;
				// Any index at or past objs.Count reaches the finish branch; the +1 is not needed
				// for that.
				ShowItemAnim(index+1);
                return;
            }

			GameObject endItemObj=objs [index];
			if (endItemObj != null && tableItems.gameObject != null) {
				GameObject endInfo=endItemObj.transform.FindChild ("info").gameObject;
				endInfo.SetActive(true);
				itemAnimY+=NGUIMath.CalculateRelativeWidgetBounds (endItemObj.transform,true).size.y+10;
				endInfo.GetComponent<UISprite>().alpha=0;
				var ta1=endInfo.AddComponent<TweenAlpha>();
				ta1.from=0;
				ta1.to=1;
				ta1.duration=durTime;
				bool ifLock=false;
				// The first OnePagShowCount rows fade after a flat 0.2 s delay and never scroll.
				// Later rows wait 0.18 s (0.2*0.4+0.1), scrolling first over 0.08 s if the content
				// overflows the clip.
				if(index<OnePagShowCount){
					ta1.delay=0.2f;
				}else{
					ta1.delay=durTime*0.4f+0.1f;
					if(scrollViewY<itemAnimY){
						ifLock=true;
						TweenPosition ttp=tableItems.gameObject.GetComponent<TweenPosition>();
						if(ttp!=null){
							Destroy(ttp);
							ttp=null;
						}
						Vector3 fromt1=tableItems.gameObject.transform.localPosition;
						ttp=tableItems.gameObject.AddComponent<TweenPosition>();
						ttp.delay=0;
						ttp.duration=durTime*.4f;
						ttp.worldSpace=false;
						ttp.from=fromt1;
						ttp.to=new Vector3(fromt1.x,tableItemsPosY+(itemAnimY-scrollViewY),fromt1.z);
					}
				}

                UILabel roundNum = endItemObj.transform.FindChild("roundNum").gameObject.GetComponent<UILabel>();
                // When the table scrolls, the round label appears after the 0.08 s scroll so it
                // does not show before the row has moved into view.
                if (ifLock)
                {
                    Game.GetTimeManager().TimeDelay(durTime *.4f, () => { 
                        roundNum.gameObject.SetActive(true);
                    });
                }
                else
                {
                    roundNum.gameObject.SetActive(true);
                }
                // Chaining on the fade's finish keeps rows strictly sequential; a row that is null
                // or has no table never calls the next step.
                ta1.onFinished.Add(new EventDelegate(()=>{
				ShowItemAnim(index+1);
				}));
			}
		}
	}
    /// <summary>
    /// 点击顶部按钮
    /// </summary>
    /// <param name="go"></param>
    public void clickTopSprite(GameObject go)
    {
        hasClickTopSprite = true;
        UIEventListener.Get(topSprite.gameObject).onClick = null;
        topSprite.gameObject.SetActive(false);

    }
	/// <summary>
	/// Totals row for the current showing, or null when the round count does not exceed
	/// OnePagShowCount; ShowDrops resets it first.
	/// </summary>
	private GameObject mAllItemObj;
	/// <summary>
	/// 展示本次扫荡获取道具
	/// </summary>
	private void ShowItemGetInfo()
    {
        if (bgSprite != null)
        {
            // Tapping the background closes the window only from this point on, after the reveal
            // has ended.
            UIEventListener.Get(bgSprite.gameObject).onClick = this.OnClickSureBtn;
        }
        PlayerBagProxy bagproxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PVEProxy pveproxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // Nothing else is shown unless a cached sweep target exists and its item id is found in
        // the item database.
        if (pveproxy.cacheSweepItemInfo != null && itemGetInfo != null)
        {
            Item item = DBStore.instance.getItem(pveproxy.cacheSweepItemInfo.itemID);
            if (item != null)
            {
                itemGetInfo.SetActive(true);

                Transform iconSprite = PublicFunction.GetComponentByLocalPath<Transform>(itemGetInfo, "icon");
                UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(itemGetInfo, "name");
                UILabel status = PublicFunction.GetComponentByLocalPath<UILabel>(itemGetInfo, "status");

                // The target item's icon is placed in the "icon" node at 40% scale and named by
                // item id, so OnClickRewardIcon can parse it for the tip.
                GameObject icon = IconManager.GetInstance().GetIconByKey(null, pveproxy.cacheSweepItemInfo.itemID, IconType.ItemIcon, 30, IconSize.Fine);
                icon.transform.parent = iconSprite.transform;
                icon.transform.localScale = Vector3.one * 0.4f;
                icon.transform.localPosition = Vector3.zero;

                name.text = CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName));
                // 检测拥有的道具数量是否超过了eliteitem表中need_count列的值，如果超过则显示绿色的"合成一个"字样，否则显示红色的当前拥有该道具的数量/次数的组合
                int ownCount = 0;
                // Items absent from the bag count as zero owned.
                if (bagproxy.packItems.ContainsKey((uint)pveproxy.cacheSweepItemInfo.itemID))
                    ownCount = (int)bagproxy.packItems[(uint)pveproxy.cacheSweepItemInfo.itemID].serverInfo.count;

                // Example: need 10 and own 3 shows "3/10" in red; own 10 or more shows the
                // localized text for key Battle000103 in green.
                if (pveproxy.cacheSweepItemInfo.needCount <= ownCount)
                {
                    status.text = Game.GetLanguageByKey("Battle000103");
					status.color=new Color32(0,255,0,255);

                }
                else
                {
                    status.text = string.Format("[b]{0}/{1}", ownCount, pveproxy.cacheSweepItemInfo.needCount);
					status.color=new Color32(255,0,0,255);
                }

                icon.name = pveproxy.cacheSweepItemInfo.itemID.ToString();
                UIEventListener.Get(icon).onClick = OnClickRewardIcon;
            }
        }
    }
	/// <summary>
	/// Inits the drop item info.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="dropItem">Drop item.</param>
	/// <param name="itemObject">Item object.</param>
	private void InitDropItemInfo(int index,NGPVEDropItem dropItem, GameObject itemObject)
    {
        // The round label reads the localized template filled with the 1-based round number and
        // stays hidden until the reveal shows it.
        UILabel roundNum = itemObject.transform.FindChild("roundNum").gameObject.GetComponent<UILabel>();
        roundNum.text = Game.GetLanguageByKeyValue("CustomsPointUI00000009", new object[] { index + 1 });
        roundNum.gameObject.SetActive(false);

        GameObject iconAttach = itemObject.transform.FindChild("info/IconAttach").gameObject;

        UILabel roleExp = itemObject.transform.FindChild("info/RoleExp").gameObject.GetComponent<UILabel>();
        roleExp.text = "[b]" + dropItem.role_exp.ToString();

        UILabel heroExp = itemObject.transform.FindChild("info/HeroExp").gameObject.GetComponent<UILabel>();
        heroExp.text = "[b]" + dropItem.hero_exp.ToString();

        UILabel coin = itemObject.transform.FindChild("info/coin").gameObject.GetComponent<UILabel>();


        // At most five icons per round row, in a single line: items first, then non-gold coins.
        // Example: three items and one silver-type coin give x = 0, 90, 180, then 270.
        int dropToalCount = 0;
		for (int j = 0; j < dropItem.drops.Count; j++)
        {
            if (dropToalCount >= 5)
                break;

            NGTPVEDrop drop = dropItem.drops[j];
            if (dropToalCount >= 5)
                break;

            GameObject goItemIcon = IconManager.GetInstance().GetIconByKey(null, (int)drop.tid, IconType.ItemIcon, 30, IconSize.Fine);
            goItemIcon.transform.parent = iconAttach.transform;
            goItemIcon.transform.localScale = iconScale;            
            goItemIcon.transform.localPosition = new Vector3(dropToalCount % 5 * iconWidth, -5,0);
            goItemIcon.GetComponent<UIIconManager>().SetIconQuantity(drop.count.ToString());
            goItemIcon.name = dropItem.drops[j].tid.ToString();
            UIEventListener.Get(goItemIcon).onClick = this.OnClickRewardIcon;
            dropToalCount++;

        }

        for (int j = 0; j < dropItem.coinDrops.Count; j++)
        {
            NGTPVEDrop coinDrop = dropItem.coinDrops[j];
			if (coinDrop.tid != 0 && coinDrop.count != 0) {
				// Once five icons are placed, the remaining coin entries are dropped, including
				// gold, so the coin label then keeps its prefab text.
				if (dropToalCount >= 5)
					break;

				if (coinDrop.tid == (uint)MoneyType.MT_GOLD) {
					coin.text = ("[b]" + coinDrop.count.ToString ());
				} else {

					GameObject goCoinIcon = IconManager.GetInstance ().GetIconByKey (null, (int)coinDrop.tid, IconType.CoinIcon, 30, IconSize.Fine);
					goCoinIcon.transform.parent = iconAttach.transform;
					goCoinIcon.transform.localScale = iconScale;            
					goCoinIcon.transform.localPosition = new Vector3 (dropToalCount * iconWidth, -5, 0);
					goCoinIcon.GetComponent<UIIconManager> ().SetIconQuantity (coinDrop.count.ToString ());
					goCoinIcon.name = coinDrop.tid.ToString ();
					UIEventListener.Get (goCoinIcon).onClick = this.OnClickRewardIcon;
					dropToalCount++;
				}
			}
        }

        // Rows with no icons keep their prefab height; otherwise both backgrounds are set to
        // itemDurHeight, which is absolute, not added.
        if (dropToalCount > 0)
        {
            GameObject infoBgObj = itemObject.transform.FindChild("info/bgSprite").gameObject;
            if(infoBgObj!=null){
				UISprite sp=infoBgObj.GetComponent<UISprite>();
                sp.height = (int)itemDurHeight;
            }
            GameObject bgObj = itemObject.transform.FindChild("bgSprite").gameObject;
            if(bgObj!=null){
				UISprite sp=bgObj.GetComponent<UISprite>();
                sp.height = (int)itemDurHeight;
			}
        }
    }
	/// <summary>
	/// Inits the total drop info.
	/// </summary>
	/// <param name="roleExp">Role exp.</param>
	/// <param name="heroExp">Hero exp.</param>
	/// <param name="gold">Gold.</param>
	/// <param name="coinDic">Coin drops.</param>
	/// <param name="itemDic">Item drops.</param>
	/// <param name="allObject">Total item object.</param>
	private void InitAllDropInfo(uint roleExp,uint heroExp,uint gold ,Dictionary<uint,NGTPVEDrop> coinDic,Dictionary<uint,NGTPVEDrop> itemDic,GameObject allObject)
    {
		GameObject iconAttach = allObject.transform.FindChild("info/IconAttach").gameObject;
		
		UILabel roleExpUI = allObject.transform.FindChild("info/RoleExp").gameObject.GetComponent<UILabel>();
		roleExpUI.text = "[b]" + roleExp.ToString();
		UILabel heroExpUI = allObject.transform.FindChild("info/HeroExp").gameObject.GetComponent<UILabel>();
		heroExpUI.text = "[b]" + heroExp.ToString();
		UILabel coinUI = allObject.transform.FindChild("info/coin").gameObject.GetComponent<UILabel>();
		coinUI.text = "[b]" + gold.ToString();
		
		
		int dropToalCount = 0;
		foreach(NGTPVEDrop drop in itemDic.Values) {					
			GameObject goItemIcon = IconManager.GetInstance().GetIconByKey(null, (int)drop.tid, IconType.ItemIcon, 30, IconSize.Fine);
			goItemIcon.transform.parent = iconAttach.transform;
			goItemIcon.transform.localScale =iconScale;            
			// Grid position from the running count: icon 6 (index) lands at column 1, row 1, which
			// is (90, -100).
			goItemIcon.transform.localPosition = new Vector3((dropToalCount % 5) * iconWidth,dropToalCount / 5 * -iconHeight,0 );
			goItemIcon.GetComponent<UIIconManager>().SetIconQuantity(drop.count.ToString());
			goItemIcon.name = drop.tid.ToString();
			UIEventListener.Get(goItemIcon).onClick = this.OnClickRewardIcon;
			dropToalCount++;
			
		}
		foreach(NGTPVEDrop coinDrop in coinDic.Values) {					
			GameObject goCoinIcon = IconManager.GetInstance().GetIconByKey(null, (int)coinDrop.tid, IconType.CoinIcon, 30, IconSize.Fine);
			goCoinIcon.transform.parent = iconAttach.transform;
			goCoinIcon.transform.localScale = iconScale;            
			goCoinIcon.transform.localPosition = new Vector3((dropToalCount % 5) * iconWidth,dropToalCount / 5 * -iconHeight, 0);
			goCoinIcon.GetComponent<UIIconManager>().SetIconQuantity(coinDrop.count.ToString());
			goCoinIcon.name = coinDrop.tid.ToString();
			UIEventListener.Get(goCoinIcon).onClick = this.OnClickRewardIcon;
			dropToalCount++;
		}
		// Both backgrounds grow by 100 per grid row over their prefab height. Example: seven icons
		// make ceil(7/5) = 2 rows, so 200 is added.
		if (dropToalCount > 0)
		{
			int sizeHeight=(int)iconHeight*Mathf.CeilToInt(dropToalCount/5f);
			GameObject infoBgObj = allObject.transform.FindChild("info/bgSprite").gameObject;
			if(infoBgObj!=null){
				UISprite sp=infoBgObj.GetComponent<UISprite>();
				sp.height=sp.height+sizeHeight;
			}
			GameObject bgObj = allObject.transform.FindChild("bgSprite").gameObject;
			if(bgObj!=null){
				UISprite sp=bgObj.GetComponent<UISprite>();
				sp.height=sp.height+sizeHeight;
			}
		}
    }

	/// <summary>
	/// 奖励物品点击
	/// </summary>
	/// <param name="go"></param>
	public void OnClickRewardIcon(GameObject go)
    {
        int id = 0;
        int.TryParse(go.name, out id);
        if (id > 0)
        {
		// A tip opens for the id only when the VIP proxy is registered; the confirm sound plays
		// just before it.
		VIPProxy viproxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			if (viproxy != null)
			{
			Game.GetAudioManager().PlayUIAudio (SFXDefine.eSFXSound_cs_queding, 0);
			viproxy.OpenTipById(id);
		} 
        }
    }
}
