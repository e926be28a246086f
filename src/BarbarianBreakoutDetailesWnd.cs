/*
 * Shows either a kill ranking or a garrison list for an invasion event, chosen by an enum passed
 * in when the window opens. The mediator reads that enum in OnOpen and, whenever an
 * AckInvadeFriendAndRank or AckRoleFormsInfo notification arrives, asks the component on its root
 * object to rebuild the view for it. The component counts the rank entries whose uid has player
 * details in InvadeProxy's map, sizes a wrap list to that count, and fills each row through a
 * per-row callback. Both row callbacks index the rank info list directly by row index, so rows
 * follow that list's order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;



public class BarbarianBreakoutDetailesWnd:BaseWnd
{
	/// <summary>
	/// Defaults to KILLLIST, which is what the view uses when OnOpen gets null transData.
	/// </summary>
	public Type curType = Type.KILLLIST;
	public BarbarianBreakoutDetailesWndComponent mBarbarianBreakoutDetailesWndComponent;
	public static string NAME="BarbarianBreakoutDetailesWnd";
	List<int> mListNotification;
	public override IList<int> ListNotificationInterests ()
	{
		return mListNotification;
	}
	public override void HandleNotification (INotification notification)
	{
		base.HandleNotification (notification);
		// The root object is only set once BaseWnd's resource load finishes, so before that there
		// is no component to rebuild.
		if (WndRootGameobject != null)
		{
			if (notification.ID == (int)NET_ID_DEFINE.ID.AckInvadeFriendAndRank) 
			{

				InvadeProxy proxy = this.Facade.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
				mBarbarianBreakoutDetailesWndComponent.Init (curType);

			}
			else if(notification.ID == (int)NET_ID_DEFINE.ID.AckRoleFormsInfo)
			{
				mBarbarianBreakoutDetailesWndComponent.Init (curType);
			}
		}
	}
	protected override void OnOpen (object transData)
	{
		
		base.OnOpen (transData);
		
		// The component must sit on the window's root prefab; without it the root is hidden so
		// that an empty window never shows.
		mBarbarianBreakoutDetailesWndComponent = WndRootGameobject.GetComponent<BarbarianBreakoutDetailesWndComponent> ();
		if (mBarbarianBreakoutDetailesWndComponent!=null)
		{
		
			// OnOpen only records the type; the lists are first filled when one of the two
			// notifications handled above arrives.
			if(transData!=null)
			{
				// transData must unbox as an int: 0 selects KILLLIST and 1 selects FREND, matching
				// the enum's declaration order.
				curType = (Type)(int)transData;
				WndRootGameobject.SetActive(true);
			}
			
		
		}else{
		
			WndRootGameobject.SetActive(false);
		}
		
		
		
		
	}
	protected override void OnClose ()
	{
		
		// Calling base is required because BaseWnd.OnClose removes this mediator from the Facade.
		base.OnClose ();
	
	}
	/// <summary>
	/// Passed through transData as an int, so reordering these members changes what callers'
	/// numbers select.
	/// </summary>
	public enum Type
	{
		KILLLIST,//击杀榜
		FREND,//驻守英雄
	}


}
/// <summary>
/// MonoBehaviour on the window root; the owning mediator drives it through Init, and both close
/// buttons are wired in Start.
/// </summary>
public class BarbarianBreakoutDetailesWndComponent:MonoBehaviour
{
	
	public GameObject killListObj;//击杀榜
	
	public GameObject garrisonObj;//驻守那位
	
	public GameObject closeBtn_K;
	
	public GameObject closeBtn_G;
	
	public GameObject mySelfInfo;
	
	public PUIWrapContent killWrap;
	
	public PUIWrapContent garrisonWrap;
	
	public UILabel garrisonTitle;
	
	private PlayerBaseInfo info;
	
	/// <summary>
	/// Number of rows shown in the current list; refreshMySelf also reads it to decide whether to
	/// show a rank number.
	/// </summary>
	private int maxCount=0;

	/// <summary>
	/// Field initializers run when the component is created, so both proxies must already be
	/// registered with the Facade before the prefab is instantiated.
	/// </summary>
	private PlayerProxy proxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME)as PlayerProxy;
	private InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy (InvadeProxy.NAME)as InvadeProxy;
	void Start()
	{	
		addEventListener ();
		info = proxy.playerBaseInfo;

	}
	private void addEventListener()
	{
		
		
		UIEventListener.Get (closeBtn_K).onClick = OnClickCloseBtn;
		UIEventListener.Get (closeBtn_G).onClick = OnClickCloseBtn;
	}
	public void Init(BarbarianBreakoutDetailesWnd.Type type )
	{
		// Reread on every rebuild so the player's own row and highlight use current data.
		info = proxy.playerBaseInfo;
		// Both branches count rows the same way: for example, 5 rank entries of which 4 have uids
		// in the player map give maxCount 4.
		if(type==BarbarianBreakoutDetailesWnd.Type.KILLLIST)
		{
				mySelfInfo.SetActive(true);
				 		killListObj.SetActive(true);
				 		garrisonObj.SetActive(false);
				 		maxCount=0;
				 		// If either collection is empty the count stays 0 and the wrap list shows
				 		// no rows.
				 		if (invadeProxy.GetInvadeData.GetRaceRankPlayer.Count != 0 && invadeProxy.GetInvadeData.GetRankInfo.Count != 0)
				 		{
				 			for (int i = 0; i < invadeProxy.GetInvadeData.GetRankInfo.Count; i++)
				 			{
				 				uint userID = invadeProxy.GetInvadeData.GetRankInfo[i].uid;
				 				if (invadeProxy.GetInvadeData.GetRaceRankPlayer.ContainsKey(userID))
				 				{
				 					maxCount++;
				 				}
				 
				 			}
				 		}
				 		// Must run after maxCount is computed, because refreshMySelf reads it.
				 		refreshMySelf();
				 		// Builds maxCount rows; InitKillItemData is called for each row with its
				 		// index.
				 		PublicFunction.SetPUIWrapContent(killWrap, false, maxCount, 4, null, InitKillItemData);
		}else if(type==BarbarianBreakoutDetailesWnd.Type.FREND)
		{
					killListObj.SetActive(false);
				 		garrisonObj.SetActive(true);
				 
				 		maxCount=0;
				 		if (invadeProxy.GetInvadeData.GetRaceRankPlayer.Count != 0 && invadeProxy.GetInvadeData.GetRankInfo.Count != 0)
				 		{
				 			for (int i = 0; i < invadeProxy.GetInvadeData.GetRankInfo.Count; i++)
				 			{
				 				uint userID = invadeProxy.GetInvadeData.GetRankInfo[i].uid;
				 				if (invadeProxy.GetInvadeData.GetRaceRankPlayer.ContainsKey(userID))
				 				{
				 					maxCount++;
				 				}
				 
				 			}
				 		}
				 		// The localised format string receives the row count as its {0} argument.
				 		garrisonTitle.text = string.Format(Game.GetLanguageByKey("Barbarian00026"), maxCount);
				 		PublicFunction.SetPUIWrapContent(garrisonWrap, false, maxCount, 5, null, InitGarrisonItemData);
		}
	}

	
	/// <summary>
	/// Fills the local player's summary row: the head icon comes from the hero config for
	/// playerPicID, falling back to the role avatar and then to 0, while the kill count and rank
	/// are looked up in the rank list by the player's own uid.
	/// </summary>
	void refreshMySelf()
	{
		UILabel labelLevel = PublicFunction.GetComponentByLocalPath<UILabel>(mySelfInfo, "Item/Level");
						UILabel labelName = PublicFunction.GetComponentByLocalPath<UILabel>(mySelfInfo, "Item/LabelName");
						UILabel labelkill = PublicFunction.GetComponentByLocalPath<UILabel>(mySelfInfo, "Item/killValue");
						UILabel labelTop = PublicFunction.GetComponentByLocalPath<UILabel>(mySelfInfo, "Item/LabelTop");
						UISprite headIcon = PublicFunction.GetComponentByLocalPath<UISprite>(mySelfInfo, "Item/SpriteIcon");
		
						int heroIcon = 0;
						Hero heroConfig = DBStore.instance.getHero((int)info.playerPicID);
		
						if (heroConfig != null)
						{
							heroIcon = heroConfig.HeroID;
						}
						else
						{
							RoleAvatar roleAvatar = DBStore.instance.getRoleAvatar((int)info.playerPicID);
							
							if (roleAvatar!=null)
							{
								heroIcon = roleAvatar.AvatarID; 
							}
							
							
						}
						ShowIcon(headIcon.gameObject, heroIcon, IconType.HeroIcon,0.8f);
		
						uint userID = info.userID;
						uint killValue=0;
						int index = 0;
						// The loop does not break, so if the uid appears more than once the last
						// match wins; index is i + 1, making the first entry rank 1, and 0 means
						// not found.
						for (int i = 0; i < invadeProxy.GetInvadeData.GetRankInfo.Count; i++)
						{
							if (invadeProxy.GetInvadeData.GetRankInfo[i].uid == userID)
							{
								killValue = invadeProxy.GetInvadeData.GetRankInfo[i].killnum;
								index = i + 1;
							}
						}

						labelLevel.text = string.Format("[b]{0}", info.level);
						labelName.text = string.Format("[b]{0}", info.name);
						labelkill.text = string.Format("[b]{0}", killValue);
		
						// Not being in the list, or a list with no displayable rows, shows
						// localised text in place of a number.
						if (index == 0 || maxCount==0)
						{
							labelTop.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampWar00000009"));
		
						}else
						{
							labelTop.text = string.Format("[b]{0}", index);
						}
	}
	/// <summary>
	/// Reuses a child named IconPrefab(Clone) by handing it to GetIconByKey, re-shows a child named
	/// Sprite and destroys every other child; with no reusable child a new icon is requested, then
	/// the result is parented under iconPar at zero offset with the given uniform scale.
	/// </summary>
	private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, float scale)
	{
		GameObject heroIcon = null;
		Transform parent = iconPar.transform;
		bool isFind = false;
		for (int i = 0; i < parent.childCount; ++i)
		{
			GameObject child = parent.GetChild(i).gameObject;
			if (child.name == "IconPrefab(Clone)")
			{
				heroIcon  = Game.GetResourceManager().GetIconByKey(child,heroId, iconType, 10,IconSize.Fine);
				isFind = true;
			}
			else if(child.name == "Sprite")
			{
				child.SetActive(true);
			}
			else
			{
				NGUITools.Destroy(child);
			}
		}
		if (!isFind)
		{
			heroIcon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10,IconSize.Fine);
		}
		if(heroIcon != null)
		{
			BoxCollider boxCollider = heroIcon.GetComponent<BoxCollider>();
			if (boxCollider != null)
			{
				boxCollider.enabled = false;
			}
			
			Transform heroTrans = heroIcon.transform;
			heroTrans.parent = iconPar.transform;
			heroTrans.localPosition = Vector3.zero;
			heroTrans.localRotation = Quaternion.identity;
			heroTrans.localScale = new Vector3(scale,scale,scale);
			// The rename is what lets the loop above find and reuse this icon on the next call,
			// instead of destroying it.
			heroIcon.name = "IconPrefab(Clone)";
		}
	}
	
	
	 /// <summary>
	 /// Fills one garrison row from the rank entry at index, showing level, name, icon and kill
	 /// count only when the player map has details for that uid.
	 /// </summary>
	 private void InitGarrisonItemData(GameObject item, int index)
	 {
	 		 UILabel labelLevel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/Level");
	 		 UILabel labelName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelName");
	 		 UILabel labelkill = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/killValue");
	 		 UISprite spriteBG = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG");
	 		 UISprite headIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteIcon");
	 		 RoleShowInfo info = null;
	 		 // index runs from 0 to maxCount - 1 as supplied by the wrap content.
	 		 uint userID = invadeProxy.GetInvadeData.GetRankInfo[index].uid;
	 		 uint killNum = invadeProxy.GetInvadeData.GetRankInfo[index].killnum;
	 
	 		 if (invadeProxy.GetInvadeData.GetRaceRankPlayer.Count == 0)
	 		 {
	 			 return;
	 		 }
	 
	 		 if (invadeProxy.GetInvadeData.GetRaceRankPlayer.ContainsKey(userID))//是不是包含了这个人，应该都是包含的
	 		 {
	 			 info = invadeProxy.GetInvadeData.GetRaceRankPlayer[userID];
	 			 ShowIcon(headIcon.gameObject, (int)info.avatarId, IconType.HeroIcon, 0.8f);
	 			 labelLevel.text = string.Format("[b]{0}", info.level);
	 			 labelName.text = string.Format("[b]{0}", info.roleName);
	 			 labelkill.text = string.Format("[b]{0}", killNum);
	 		 }
	 
	 }
	
	 private void InitKillItemData(GameObject item, int index)
	 {
	 
	 		 UILabel labelLevel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/Level");
	 		 UILabel labelName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelName");
	 		 UILabel labelkill = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/killValue");
	 		 UISprite spriteBG = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG");
	 		 UISprite headIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteIcon");
	 		 RoleShowInfo info = null;
	 		 uint userID = invadeProxy.GetInvadeData.GetRankInfo[index].uid;
	 		 uint killNum = invadeProxy.GetInvadeData.GetRankInfo[index].killnum;
	 
	 		 if (invadeProxy.GetInvadeData.GetRaceRankPlayer.Count == 0)
	 		 {
	 			 return;
	 		 }
	 		 // The rank badge is set before the detail check, so a row shows its position even
	 		 // when player details are absent.
	 		 RefreshTopShow(item, index);
	 
	 		 if (invadeProxy.GetInvadeData.GetRaceRankPlayer.ContainsKey(userID))//是不是包含了这个人，应该都是包含的
	 		 {
	 			 info = invadeProxy.GetInvadeData.GetRaceRankPlayer[userID];
	 			 ShowIcon(headIcon.gameObject, (int)info.avatarId, IconType.HeroIcon, 0.8f);
	 			 labelLevel.text = string.Format("[b]{0}", info.level);
	 			 labelName.text = string.Format("[b]{0}", info.roleName);
	 			 labelkill.text = string.Format("[b]{0}", killNum);
	 
	 			 // The local player's row is tinted pale yellow; every other row is reset to
	 			 // white, which is needed because the wrap content reuses row objects.
	 			 if (userID == this.info.userID)
	 			 {
	 				 spriteBG.color = new Color(1, 1, 0.6f, 1);
	 			 }else
	 			 {
	 				 spriteBG.color = new Color(1, 1, 1, 1);
	 			 }
	 		 }
	 }
	 /// <summary>
	 /// Indices 0 to 2 show sprites numbered 1 to 3 with an empty label; from index 3 on the sprite
	 /// is hidden and the label shows index + 1, so index 3 shows 4.
	 /// </summary>
	 private void RefreshTopShow(GameObject item, int index)
	{
		UISprite sprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteTop");
		UILabel labelTop = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelTop");
		if (index <= 2)
		{
			sprite.enabled = true;
			sprite.spriteName = "Sanguo_UI_Bleitai_nb" + (index + 1);
			sprite.MakePixelPerfect();
			// Cleared because a reused row may still hold a number from a lower position.
			labelTop.text = null;
		}else
		{
			sprite.enabled = false;
			labelTop.text = string.Format("[b]{0}" ,(index + 1));
		}
	}
	private void OnClickCloseBtn(GameObject obj)
	{
			
	    // Both close buttons share this handler, which plays the UI sound and closes the window by
	    // its registered name.
	    Game.GetAudioManager().PlayUIAudio(700007);
	    Game.GetUIManager().CloseWnd(BarbarianBreakoutDetailesWnd.NAME);
		
	}

}
