/*
 * Fills a window that shows how many of one item or coin the player owns, its icon and name, and a
 * scrollable list of rows naming the places it can be obtained. ShowItemGetInfo or ShowGetCoinInfo
 * stores the shown object and fills the count, icon and name. It then passes the object's
 * ItemProduce list to HandleGoModlue, which clears the grid and adds one row per recognised source
 * id through a Handle method, after which the grid is laid out and the scroll view reset. Each row
 * is a clone of gridItem. A handler either attaches a click that jumps to a module, or shows the
 * openState label and tints the row when the source is not yet available. OnRefresh later
 * recomputes only the count label, and OnClickClose clears cached sweep data and closes the
 * window.
 */
using System;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using UnityEngine;

public class ItemGetWndComponent : MonoBehaviour {

	/// <summary>
	/// Receives the localized name wrapped in a bold tag; its colour is copied from the icon's own
	/// name label.
	/// </summary>
	public UILabel nameLabel;
	public UILabel countLabel;
	/// <summary>
	/// Parent of every source row; HandleGoModlue empties it and refills it on each show call.
	/// </summary>
	public UIGrid grid;
	/// <summary>
	/// Template row that each handler clones into the grid. It is looked up by child name, so it
	/// needs children called content, openState, Sprite and Background.
	/// </summary>
	public UIButton gridItem;
	/// <summary>
	/// Anchor the fetched icon is parented to; its layer is copied onto the icon.
	/// </summary>
	public GameObject iconAttachObj;
	public UIButton closeBtn;
	/// <summary>
	/// Set by ShowItemGetInfo and read by OnRefresh. The talent-choose row's click reads it when
	/// clicked, not when the row is built.
	/// </summary>
	private Item mItem;
    /// <summary>
    /// Set by ShowGetCoinInfo. OnRefresh checks it after mItem, so if both are set the coin count
    /// is what stays on the label.
    /// </summary>
    private Coin mCoin;
	public UIScrollView scrollView;
	/// <summary>
	/// Hidden at the start of every ShowItemGetInfo call and shown again only for hero fragments
	/// whose hero data exists.
	/// </summary>
	public UIButton heroTransBtn;
	
	/// <summary>
	/// Updates only the count label, for example after the bag or role attributes change while the
	/// window is open. Icon, name and source rows are left as they are.
	/// </summary>
	public void OnRefresh()
	{
		if(mItem != null)
		{

			PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME) as PlayerBagProxy;
			uint ownedCount = 0;
			// The pack bag is checked before the hero fragment bag, so an id present in both
			// reports the pack count. An id found in neither shows 0.
			if(playerBagProxy.packItems.ContainsKey((uint)mItem.ItemID))
			{
			    ownedCount = playerBagProxy.packItems[(uint)mItem.ItemID].serverInfo.count;
			}
			else if(playerBagProxy.heroFragmentItems.ContainsKey((uint)mItem.ItemID))
			{
			    ownedCount = playerBagProxy.heroFragmentItems[(uint)mItem.ItemID].serverInfo.count;
			}
			// The colour and bold tags are NGUI label markup, so the prefix text and the number
			// render in the same colour.
			countLabel.text = "[b][4f392b]"+Game.GetLanguageByKey("BagUIName00000013")+" [4f392b]"+ownedCount.ToString();
		}
		if(mCoin != null)
		{
		    PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		    // Coins are not bag entries; their owned amount comes from the player's role attribute
		    // keyed by the coin's ID.
		    int ownedCount = playerProxy.RoleAttr(mCoin.ID);
		    countLabel.text = "[b][4f392b]"+Game.GetLanguageByKey("BagUIName00000013")+" [4f392b]"+ownedCount.ToString();
		}
	}

	/// <summary>
	/// Entry point for items. It stores the item, hooks the close button, fills the count, icon and
	/// name, sets up the hero-convert button, and then builds the source rows.
	/// </summary>
	public void ShowItemGetInfo(Item item)
	{
		mItem = item;
		if(closeBtn!=null)
		{
			// Assigning onClick replaces any earlier handler, so showing the window several times
			// does not stack close callbacks.
			UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
		}
		// Same bag lookup as OnRefresh: pack items first, then hero fragments, otherwise 0.
		PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME) as PlayerBagProxy;
		uint ownedCount = 0;
		if(playerBagProxy.packItems.ContainsKey((uint)item.ItemID))
		{
		    ownedCount = playerBagProxy.packItems[(uint)item.ItemID].serverInfo.count;
		}
		else if(playerBagProxy.heroFragmentItems.ContainsKey((uint)item.ItemID))
		{
		    ownedCount = playerBagProxy.heroFragmentItems[(uint)item.ItemID].serverInfo.count;
		}	
		countLabel.text = "[b][4f392b]"+Game.GetLanguageByKey("BagUIName00000013")+" [4f392b]"+ownedCount.ToString();


		GameObject iconObj = IconManager.GetInstance().GetIconByKey(null, item.ItemID, IconType.ItemIcon, 10, IconSize.Fine);
		// The local transform is reset after reparenting, so the icon sits at the anchor's origin
		// at unit scale whatever transform the icon object carried before.
		iconObj.transform.parent = iconAttachObj.transform;
		iconObj.transform.localPosition = Vector3.zero;
		iconObj.transform.localRotation = Quaternion.identity;
		iconObj.transform.localScale = Vector3.one;
		iconObj.layer = iconAttachObj.layer;
		nameLabel.text = "[b]"+Game.GetLanguageByKey(item.ItemName);
		nameLabel.color = iconObj.GetComponent<UIIconManager>().iconName.color;
		if(heroTransBtn != null)
		{
		    // The button is hidden first so that a window reused for a different item never keeps
		    // it visible from an earlier one.
		    heroTransBtn.gameObject.SetActive(false);
            if(item.ItemSave == 5)//武将碎片
            {
                HeroProxy heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
                // CombineResult is cast to ulong to use it as a key into HeroDataDic; the button
                // is shown only when the proxy exists and holds that key.
                if(heroProxy != null && heroProxy.HeroDataDic.ContainsKey((ulong)item.CombineResult))
                {
                    heroTransBtn.gameObject.SetActive(true);
                    // The delegate captures this item, so the conversion window opens with this
                    // item's CombineResult even if the window is later reused.
                    UIEventListener.Get(heroTransBtn.gameObject).onClick = delegate(GameObject go)
                    {
                        Game.GetAudioManager().PlayUIAudio(700039);
                        Game.GetUIManager().OpenWnd(HeroFragConvertWnd.NAME, true, false, item.CombineResult, EUILayer.MaxLayer);
                    };
                }
            }
		}
		
		
		List<IDCount> ItemProduce = item.ItemProduce;
		// Rows are built before Reposition so the grid lays out the new children. ResetPosition
		// then scrolls the list back to its start.
		HandleGoModlue(ItemProduce);
		grid.Reposition();
		if(scrollView != null)
		{
			scrollView.ResetPosition();
		}
	}
    
    /// <summary>
    /// Rebuilds only the source list for the item. It does not touch mItem, the count, icon or name
    /// labels, or the close button.
    /// </summary>
    public void ShowHeroFragmentWndInfo(Item item)
    {
		List<IDCount> ItemProduce = item.ItemProduce;
		HandleGoModlue(ItemProduce);
		grid.Reposition();
		if(scrollView != null)
		{
			scrollView.ResetPosition();
		}
    }

	/// <summary>
	/// Coin version of ShowItemGetInfo. The count comes from the player's role attribute rather
	/// than the bag.
	/// </summary>
	public void ShowGetCoinInfo(Coin coin)
	{
		mCoin = coin;
		if(closeBtn!=null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
		}
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		int ownedCount = playerProxy.RoleAttr(coin.ID);
		countLabel.text = "[b][4f392b]"+Game.GetLanguageByKey("BagUIName00000013")+" [4f392b]"+ownedCount.ToString();
		
		GameObject iconObj = IconManager.GetInstance().GetIconByKey(null, coin.ID, IconType.CoinIcon, 10, IconSize.Fine);
        // When no icon is returned, the name label and its colour keep whatever they held before,
        // while the count and source rows are still refreshed.
        if (iconObj != null)
        {
		    iconObj.transform.parent = iconAttachObj.transform;
		    iconObj.transform.localPosition = Vector3.zero;
		    iconObj.transform.localRotation = Quaternion.identity;
		    iconObj.transform.localScale = Vector3.one;
		    iconObj.layer = iconAttachObj.layer;
		    // The coin's display name is looked up through its ErrorDes language key.
		    nameLabel.text = "[b]"+Game.GetLanguageByKey(coin.ErrorDes);
		    nameLabel.color = iconObj.GetComponent<UIIconManager>().iconName.color;
        }
		List<IDCount> ItemProduce = coin.ItemProduce;

	    HandleGoModlue(ItemProduce);
		grid.Reposition();
		if(scrollView != null)
		{
			scrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Replaces every grid row with rows for the given source list. Each entry's id picks a
	/// handler, and its count is passed on as that handler's parameter: a scene id, league type,
	/// shop type or VIP level. Handlers that take no parameter ignore it.
	/// </summary>
	void HandleGoModlue(List<IDCount> ItemProduce)
	{
		BetterList<Transform> temp = grid.GetChildList();
        foreach (var go in temp)
        {
			// Rows are detached before Destroy because Destroy takes effect only at the end of the
			// frame. Without detaching, the grid.Reposition that callers run straight afterwards
			// would still lay out the old rows.
			go.parent = null;
			Destroy(go.gameObject);		
        }
		// An empty source list produces a single placeholder row with the ErrorCode0001 text, a
		// black background and no click handler.
		if(ItemProduce.Count > 0)
		{
			// Rows appear in list order. An id that matches none of the branches adds no row, and
			// a repeated id adds a repeated row.
			for(int i=0;i<ItemProduce.Count;i++)
			{
				int id = ItemProduce[i].id;
                if(id == 45826)
                {
					// The entry's count is used as the scene id here. HandlePVEScene adds no row
					// when that id resolves to no scene.
					HandlePVEScene(ItemProduce[i].count);
                }
                else if(id == 48896)
                {
					HandleTrials();
                }
                else if(id == 48640)
                {
					HandleArena();
                }
                else if(id == 51968)
                {
					HandleLeague(ItemProduce[i].count);
                }
                else if(id == 48384)
				{
					HandleShop(ItemProduce[i].count);
				}
                else if(id == 51712)
                {
					HandleRecruit(false);
                }
                else if(id == 51713)
                {
					HandleRecruit(true);
                }
                else if(id == 56833)//赋灵符
                {
					HandleTalentChoose();
                }
                else if(id == 49666)
                {
					HandleVipPay(ItemProduce[i].count);
                }
                else if(id == 53761)
                {
					HandleDayPayGift();
                }
                else if(id == 51971)
                {
					HandleLeagueBattle();
                }
                else if(id == 51200)
                {
					HandleCampThrough();
                }
                else if(id == 51456)
                {
					HandleCampBattle();
                }
                else if(id == 63488)
                {
					HandleTeamBattle();
                }
                else if(id == 60160)
                {
					HandleTopMatch();
                }
                else if(id == 64000)
                {
					HandleWorldBoss();
                }
                else if(id == 56834)
                {
					HandleLeagueMonster();
                }
			}
		}
		else
		{
			GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
			NGUITools.SetActive(itemGo, true);
			Transform content = itemGo.transform.Find("content");
			UILabel title = content.GetComponent<UILabel>();
			if(title != null)
			{
				title.text = Game.GetLanguageByKey("ErrorCode0001");
			}
			UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
			UIItemBackground.color = new Color32(0,0,0,255);
		}
	}
	
    /// <summary>
    /// Row is always clickable when the title label exists; whether the gift is still available is
    /// decided only at click time.
    /// </summary>
    void HandleDayPayGift()
    {
		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		
		UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
		icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10302");
		icon.spriteName = "TaskIcon10302";
		if(title != null)
		{
			title.text = Game.GetLanguageByKey("ErrorCode0044");
			NGUITools.SetActive(isOPen.gameObject, false);
		   
			UIEventListener.Get(itemGo).onClick = delegate(GameObject obj)
			{
				VIPProxy vipProxy = Facade.Instance.RetrieveProxy (VIPProxy.NAME) as VIPProxy;
				// The VIP flags are read when the row is clicked. If either is 0 or more, the
				// click jumps to the daily pay gift module; otherwise it shows the
				// already-collected tip.
				if(vipProxy.mIsFirst2 >= 0 || vipProxy.mIsFirst3 >= 0)
				{
					Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_DAY_PAY_GIFT, null);
				}
				else
				{
					((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("DailyPayAlreadyGet"));
				}
			};
		}
    }
    
    /// <summary>
    /// The row is unlocked by player level against Value1 of talent record 1. For example, with
    /// Value1 = 30, a level 30 player gets a clickable row, while a level 29 player gets the locked
    /// label and tint and no click.
    /// </summary>
    void HandleTalentChoose()
    {
		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		
		UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
		icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10701");
		icon.spriteName = "TaskIcon10701";
		if(title != null)
		{
			// The title is wrapped in an NGUI colour tag rather than taking the template label's
			// colour.
			title.text = System.String.Format("[321800]{0}", Game.GetLanguageByKey("AwakeSource"));
		}
		TalentBase talentBase = DBStore.instance.getTalentBase (1);
		PlayerProxy proxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		int playerLevel = proxy.playerBaseInfo.level;
		if(playerLevel >= talentBase.Value1)
		{
			NGUITools.SetActive(isOPen.gameObject, false);
			UIEventListener.Get(itemGo).onClick = delegate(GameObject obj)
			{
				// The jump passes the stored item's ID, read at click time.
				Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_GET_TALENTCHOOSE, mItem.ItemID);
			};
		}
		else
		{
			NGUITools.SetActive(isOPen.gameObject, true);
			isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
			UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
			UIItemBackground.color = new Color32(255,215,208,255);
			icon.color = new Color32(255,255,255,255);
		}		
    }
    /// <summary>
    /// The VIP level comes from the source entry's count; it fills the title's format argument and
    /// is also passed as the jump parameter.
    /// </summary>
    void HandleVipPay(int vipLevel)
    {
		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		
		UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
		icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10302");
		icon.spriteName = "TaskIcon10302";
		if(title != null)
		{
			title.text = Game.GetLanguageByKey("ErrorCode0045", vipLevel);
			NGUITools.SetActive(isOPen.gameObject, false);
			UIEventListener.Get(itemGo).onClick = delegate(GameObject obj)
			{
				Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_VIP_GIFT, vipLevel);
			};
		}    
    } 
    
    /// <summary>
    /// isLimitTime chooses between two recruit rows. The plain row is always clickable; the
    /// limited-time row depends on the player's VIP level.
    /// </summary>
    void HandleRecruit(bool isLimitTime = false)
    {
		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		
		UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
		icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10204");
		icon.spriteName = "TaskIcon10204";
		if(title != null)
		{
			if(isLimitTime)
			{
				title.text = Game.GetLanguageByKey("ErrorCode0033");
			}
			else
			{
				title.text = Game.GetLanguageByKey("ErrorCode0041");
			}
			if(!isLimitTime)
			{
				NGUITools.SetActive(isOPen.gameObject, false);
				UIEventListener.Get(itemGo).onClick = delegate(GameObject obj)
				{
					Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_RECRUIT, null);
				};
			}
			else
			{
				PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
				// The required VIP level is parsed from recruit record 19's Value. When Value is
				// not an integer, TryParse writes 0 into it, replacing the 5, so every VIP level
				// passes.
				RecruitBase recruitBase = DBStore.instance.getRecruitBase(19);
				int inviteNeedVipLevel = 5;
				int.TryParse(recruitBase.Value, out inviteNeedVipLevel);
				// Both branches show the same openState text. Only the lower branch fades the row,
				// with background alpha 80 and icon alpha 128, and attaches no click.
				if(playerProxy.vipLevel >= inviteNeedVipLevel)
				{
				    NGUITools.SetActive(isOPen.gameObject, true);
				    isOPen.text = Game.GetLanguageByKey("ErrorCode0046");
					UIEventListener.Get(itemGo).onClick = delegate(GameObject obj)
					{
						Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_RECRUIT, null);
					};
				}
				else
				{
				    NGUITools.SetActive(isOPen.gameObject, true);
				    isOPen.text = Game.GetLanguageByKey("ErrorCode0046");
				    UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
				    UIItemBackground.color = new Color32(255,255,255,80);
				    icon.color = new Color32(255,255,255,128);
				}
			}
		}
    }
	

	/// <summary>
	/// A non-zero scene id yields a row only when the PVE proxy knows the scene. An id of 0 yields
	/// a faded row with the ErrorCode0043 text and no click.
	/// </summary>
	void HandlePVEScene(int sceneID)
	{
		if(sceneID != 0)
		{
			PVEProxy proxy = Facade.Instance.RetrieveProxy (PVEProxy.NAME) as PVEProxy;
			PVEProxy.ChapterScene info = proxy.GetSceneBySceneID(sceneID);
			if(info != null && info.scene != null)
			{
				GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
				NGUITools.SetActive(itemGo, true);
				// The scene id is stored in the row's name so OnClickGoPVEScene can parse it back
				// on click.
				itemGo.name = sceneID.ToString();
				
				Transform content = itemGo.transform.Find("content");
				UILabel title = content.GetComponent<UILabel>();
				Transform openState = itemGo.transform.Find("openState");
				UILabel isOPen = openState.GetComponent<UILabel>();
				UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
				icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10101");
				icon.spriteName = "TaskIcon10101";
				 
				if(info.openSate != PVEProxy.ChapterScene.OpenSate.CLOSE)//能进去的就允许在掉落中点击
				{
					// Every scene state except CLOSE gets the click handler; a closed scene shows
					// the ErrorCode0002 label and the tint instead.
					UIEventListener.Get(itemGo).onClick = OnClickGoPVEScene;
					if(title != null)
					{
						title.text = Game.GetLanguageByKey(info.scene.CarbonName);
					}
					NGUITools.SetActive(isOPen.gameObject, false);
				}
				else
				{
					if(title != null)
					{
						title.text = Game.GetLanguageByKey(info.scene.CarbonName);
					}
					NGUITools.SetActive(isOPen.gameObject, true);
					isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
					UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
					UIItemBackground.color = new Color32(255,215,208,255);
					icon.color = new Color32(255,255,255,255);
				}
			}
		}
		else
		{
			GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
			NGUITools.SetActive(itemGo, true);
			
			Transform content = itemGo.transform.Find("content");
			UILabel title = content.GetComponent<UILabel>();
			Transform openState = itemGo.transform.Find("openState");
			UILabel isOPen = openState.GetComponent<UILabel>();
			isOPen.gameObject.SetActive(false);
			title.text = Game.GetLanguageByKey("ErrorCode0043");
			
			UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
			icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10101");
			icon.spriteName = "TaskIcon10101";
			
			UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
			UIItemBackground.color = new Color32(255,255,255,80);
			icon.color = new Color32(255,255,255,128);
		}
	}

	/// <summary>
	/// Only the title and open state are set here. The icon sprite and any click behaviour stay as
	/// cloned from the template.
	/// </summary>
	void HandleTrials()
	{
		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{
			title.text = Game.GetLanguageByKey("ErrorCode0003");
			HeroTrialProxy heroTrialProxy = Facade.Instance.RetrieveProxy (HeroTrialProxy.NAME) as HeroTrialProxy;
			if(heroTrialProxy.IsOpen())
			{
				NGUITools.SetActive(isOPen.gameObject, false);
			}
			else
			{
				NGUITools.SetActive(isOPen.gameObject, true);
				isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
				UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
				UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
				UIItemBackground.color = new Color32(255,215,208,255);
				icon.color = new Color32(255,255,255,255);
			}
		}
	}
	/// <summary>
	/// Matches the UIEventListener click signature. It closes ItemCoinGetWnd before jumping so the
	/// trials module opens without this window on top.
	/// </summary>
	public void GoToTrials(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039);
		Game.GetUIManager().CloseWnd(ItemCoinGetWnd.NAME, false);
		Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_TRIALS, null);
	}
	/// <summary>
	/// Same pattern as HandleTrials, with the open check taken from the arena proxy.
	/// </summary>
	void HandleArena()
	{
		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{
			title.text = Game.GetLanguageByKey("ErrorCode0004");
			ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy (ArenaProxy.NAME) as ArenaProxy;
			if(arenaProxy.IsOpen())
			{
				NGUITools.SetActive(isOPen.gameObject, false);
			}
			else
			{
				NGUITools.SetActive(isOPen.gameObject, true);
				isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
				UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
				UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
				UIItemBackground.color = new Color32(255,215,208,255);
				icon.color = new Color32(255,255,255,255);
			}
		}
	}
	/// <summary>
	/// Same shape as GoToTrials: sound, close this window, then jump to the arena module.
	/// </summary>
	public void GoToArena(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039);
		Game.GetUIManager().CloseWnd(ItemCoinGetWnd.NAME, false);
		Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_ARENA, null);
	}
	/// <summary>
	/// Type 1 and type 2 select the two titles; any other type leaves the template's title text.
	/// </summary>
	void HandleLeague(int type)
	{

		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{
			if(type == 1)
			{
				title.text = Game.GetLanguageByKey("ErrorCode0005");				
			}
			else if(type == 2)
			{
				title.text = Game.GetLanguageByKey("ErrorCode0006");
			}
			ArmyMainProxy proxy = Facade.Instance.RetrieveProxy (ArmyMainProxy.NAME) as ArmyMainProxy;
			// IsOpen returns a number rather than a bool. State 2 only renames the row to League
			// plus the type, for example League2. States 1 and 0 pick the lock text, and any other
			// value shows the label with the template's text.
			int openState2 = proxy.IsOpen();
			if(openState2 == 2)
			{
				itemGo.name = "League" + type.ToString();
			}
			else
			{
				NGUITools.SetActive(isOPen.gameObject, true);
				if(openState2 == 1)
				{
					isOPen.text = Game.GetLanguageByKey("ErrorCode0007");
				}
				else if(openState2 == 0)
				{
					isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
				}
				
				UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
				UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
				UIItemBackground.color = new Color32(255,215,208,255);
				icon.color = new Color32(255,255,255,255);
			}
		}
	}
    /// <summary>
    /// Always clickable when the title exists, with no open check.
    /// </summary>
    void HandleLeagueMonster()
    {
		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{				
		   title.text = Game.GetLanguageByKey("Barbarian00033");
		   isOPen.gameObject.SetActive(false);				
		   UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
		   UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
		   icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon113001");
		   icon.spriteName = "TaskIcon113001";
			UIEventListener.Get(itemGo).onClick = delegate(GameObject gameobj)
			{
				// Every window except the four listed ones is closed before the jump, so the
				// breakout module opens over the main scene.
				Game.GetUIManager().CloseAllWndExcept(new string[] {ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, MainSceneWnd.NAME});
				Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_BREAKOUT, null);

			};
		}		
    }
	/// <summary>
	/// Same open states as HandleLeague: state 2 adds a click that closes other windows and jumps
	/// to the league module, and 1 or 0 choose the lock text.
	/// </summary>
	void HandleLeagueBattle()
	{

		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{
			title.text = Game.GetLanguageByKey("GuildBattleTitle00054");					
			isOPen.gameObject.SetActive(false);				
			UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
			UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
			icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10302");
		    icon.spriteName = "TaskIcon10403";
			ArmyMainProxy proxy = Facade.Instance.RetrieveProxy (ArmyMainProxy.NAME) as ArmyMainProxy;
			int openState2 = proxy.IsOpen();
			if(openState2 == 2)
			{
				UIEventListener.Get(itemGo).onClick = delegate(GameObject gameobj)
				{
					Game.GetUIManager().CloseAllWndExcept(new string[] {ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, MainSceneWnd.NAME});
					Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_LEAGUE, null);

				};
			}
			else
			{
				NGUITools.SetActive(isOPen.gameObject, true);
				if(openState2 == 1)
				{
					isOPen.text = Game.GetLanguageByKey("GuildBattleTitle00057");
				}
				else if(openState2 == 0)
				{
					isOPen.text = Game.GetLanguageByKey("GuildBattleTitle00056");
				}
				UIItemBackground.color = new Color32(255,215,208,255);
				icon.color = new Color32(255,255,255,255);
			}
		}
	}
	/// <summary>
	/// The type fills the title key as two digits, so type 3 gives ShopName0003 and type 12 gives
	/// ShopName0012.
	/// </summary>
	void HandleShop(int type)
	{
		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{
			title.text = Game.GetLanguageByKey("ShopName00" + string.Format("{0:00}", type));
			UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
		    icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10302");
		    icon.spriteName = "TaskIcon10302";
			MallProxy proxy = Facade.Instance.RetrieveProxy (MallProxy.NAME) as MallProxy;
			if(proxy.IsOpenThisShopType(type))
			{
				// The row name carries the shop type so GoToShop can recover it, for example
				// Shop3.
				itemGo.name = "Shop" + type.ToString();
				UIEventListener.Get(itemGo).onClick = GoToShop;
				isOPen.gameObject.SetActive(false);
			}
			else
			{
				NGUITools.SetActive(isOPen.gameObject, true);
				isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
				UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
				UIItemBackground.color = new Color32(255,215,208,255);
				icon.color = new Color32(255,255,255,255);
			}
		}
	}
	/// <summary>
	/// Unlock is decided by CommonDefine.PlayerLevelSatisfy for the team battle system type;
	/// HandleTopMatch and HandleWorldBoss follow the same shape with their own system types.
	/// </summary>
	void HandleTeamBattle()
	{

		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{
		    title.text = Game.GetLanguageByKey("TeamFightSource");
		    UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
		    icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10208");
		    icon.spriteName = "TaskIcon10208";
			PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_TEAMBATTLE))
			{
			    UIEventListener.Get(itemGo).onClick = delegate(GameObject obj)
				{
					Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_TEAM, null);
				};
				isOPen.gameObject.SetActive(false);
			}
			else
			{
				NGUITools.SetActive(isOPen.gameObject, true);
				isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
				UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
				UIItemBackground.color = new Color32(255,215,208,255);
				icon.color = new Color32(255,255,255,255);
			}
		}
	}
	
	/// <summary>
	/// Same as HandleTeamBattle, gated on the top match system type and jumping to the top match
	/// module.
	/// </summary>
	void HandleTopMatch()
	{

		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{
		    title.text = Game.GetLanguageByKey("FunctionJump00021");
			UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
			icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon111001");
		    icon.spriteName = "TaskIcon111001";
			PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_TOPMATCH))
			{
			    UIEventListener.Get(itemGo).onClick = delegate(GameObject obj)
				{
					Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_TOP_MATCH, null);
				};
				isOPen.gameObject.SetActive(false);
			}
			else
			{
				NGUITools.SetActive(isOPen.gameObject, true);
				isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
				UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
				UIItemBackground.color = new Color32(255,215,208,255);
				icon.color = new Color32(255,255,255,255);
			}
		}
	}
	
	/// <summary>
	/// Same as HandleTeamBattle, gated on the world boss system type and jumping to the world boss
	/// module.
	/// </summary>
	void HandleWorldBoss()
	{

		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{
		    title.text = Game.GetLanguageByKey("FunctionJump00022");
			UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
			icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon110001");
		    icon.spriteName = "TaskIcon110001";
			PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_WORLDBOSS))
			{
			    UIEventListener.Get(itemGo).onClick = delegate(GameObject obj)
				{
					Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_WORLD_BOSS, null);
				};
				isOPen.gameObject.SetActive(false);
			}
			else
			{
				NGUITools.SetActive(isOPen.gameObject, true);
				isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
				UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
				UIItemBackground.color = new Color32(255,215,208,255);
				icon.color = new Color32(255,255,255,255);
			}
		}
	}
	
	/// <summary>
	/// Unlocked only when the player has a camp, meaning a campID greater than 0; otherwise the row
	/// gets the lock label and tint.
	/// </summary>
	void HandleCampBattle()
	{

		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{
		    title.text = Game.GetLanguageByKey("CampFightSource");
		    UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
		    icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10409");
		    icon.spriteName = "TaskIcon10409";
			PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			if (playerProxy.playerBaseInfo.campID > 0)
			{
			    UIEventListener.Get(itemGo).onClick = delegate(GameObject obj)
				{
					Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_CAMP, null);
				};
				isOPen.gameObject.SetActive(false);
			}
			else
			{
				NGUITools.SetActive(isOPen.gameObject, true);
				isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
				UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
				UIItemBackground.color = new Color32(255,215,208,255);
				icon.color = new Color32(255,255,255,255);
			}
		}
	}
	
	/// <summary>
	/// Same camp check as HandleCampBattle, jumping to the camp-through module instead.
	/// </summary>
	void HandleCampThrough()
	{

		GameObject itemGo = NGUITools.AddChild(grid.gameObject, gridItem.gameObject);
		NGUITools.SetActive(itemGo, true);
		Transform content = itemGo.transform.Find("content");
		UILabel title = content.GetComponent<UILabel>();
		Transform openState = itemGo.transform.Find("openState");
		UILabel isOPen = openState.GetComponent<UILabel>();
		if(title != null)
		{
		    title.text = Game.GetLanguageByKey("CampPoker");
		    UISprite icon = itemGo.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
		    icon.atlas = Game.GetResourceManager().GetIconAtlasByKey("TaskIcon10202");
		    icon.spriteName = "TaskIcon10202";
			PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			if (playerProxy.playerBaseInfo.campID > 0)
			{
			    UIEventListener.Get(itemGo).onClick = delegate(GameObject obj)
				{
					Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_CAMP_THROUGH, null);
				};
				isOPen.gameObject.SetActive(false);
			}
			else
			{
				NGUITools.SetActive(isOPen.gameObject, true);
				isOPen.text = Game.GetLanguageByKey("ErrorCode0002");
				UISprite UIItemBackground = itemGo.transform.Find("Background").gameObject.GetComponent<UISprite>();
				UIItemBackground.color = new Color32(255,215,208,255);
				icon.color = new Color32(255,255,255,255);
			}
		}
	}
	
	/// <summary>
	/// Reads the shop type back from the row name set by HandleShop. Shop12 becomes 12; a suffix
	/// that fails to parse becomes 0. A name without the Shop prefix only plays the sound.
	/// </summary>
	public void GoToShop(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039);
		string name = go.name;
		if(name.StartsWith("Shop"))
		{
			string str = name.Substring(4, name.Length - 4);
			int type = 1;
			int.TryParse(str, out type);
			Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_SHOP, type);
		}
	}

	/// <summary>
	/// The scene id is parsed from the row name that HandlePVEScene set. A non-numeric name gives
	/// 0, which is passed on as the string 0.
	/// </summary>
	public void OnClickGoPVEScene(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(700039);
		int sceneid = 0;
		int.TryParse(obj.name, out sceneid);
		ModuleJumpManager.HandleGoPVEScene(sceneid.ToString(), true);
	}


    /// <summary>
    /// Clears the PVE proxy's cached sweep item info, plays the close sound, closes the window and
    /// then asks the UI manager to refresh the remaining windows.
    /// </summary>
    public void OnClickClose(GameObject obj)
	{
		PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
		if(proxy!=null)
		{
			proxy.cacheSweepItemInfo = null;
		}
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(ItemCoinGetWnd.NAME, false);
        Game.GetUIManager().RefreshWnds();
	}
}
