/*
 * Drives a purchase tip window for three currencies chosen by Show. For Goods.COIN and
 * Goods.STAMINA it shows the next diamond-priced refill tier, a remaining-purchases label and
 * recovery countdowns, and COIN also lists usable bag items in a grid. For Goods.COPPER it shows a
 * one-or-ten purchase panel whose results scroll in a list. Clicks send buy or use requests
 * through the player proxies, and the server replies come back through RefreshBuy and RefreshUse,
 * which redraw the same panels. ReFresh stores the player info and seeds the per-point countdowns
 * that Update then runs down each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using ProtoBuf;
using CALNEREN.Patterns;

public class CoinBuyUseTipsWndComponent : MonoBehaviour
{
	public UILabel limitBuyLabel;
	public UILabel oneBuyCountLabel;
	public UILabel oneBuyCostLabel;
	public UIButton buyBtn;
	public UIButton cancelBtn;
	public UIButton BuyTenCountBtn;
	public UIButton BuyOnceCountBtn;
	public UIButton SeeVipBtn;
	public UISprite coinIconSprite;
	public UISprite bgSprite;
	
	public UIPanel canBuyPanel;
	public UIPanel seeVipPanel;
	public UIPanel haveToMaxPanel;
	public UIPanel buyPanel;
	
	public PUIWrapContent wrap;
	public GameObject item;
	public GameObject physicalDan;
	public UIGrid grid;
	/// <summary>
	/// Amount one purchase grants: the tier's Add for COIN or STAMINA, or the level-based coin
	/// amount for COPPER.
	/// </summary>
	private int onceBuyCount = 0;
	private int buyAllCount = 0;
	
	/// <summary>
	/// Remaining copper purchases (maxCount - curCount), set by ShowGoldBuyInfo and used to cap the
	/// ten-purchase button.
	/// </summary>
	private int lastCanbuyCoinCount =0;
	/// <summary>
	/// curCount and maxCount hold today's copper purchase count and the VIP limit; only
	/// ShowGoldBuyInfo assigns them.
	/// </summary>
	private int curCount = 0;
	private int maxCount = 0;
	private int buyCount = 0;
	private int buyCost = 0;
	/// <summary>
	/// Item id from the last use request, read back by RefreshUse to show that item's effect.
	/// </summary>
	private int mUseTid = 0;
	private int lastDataCount = 0;
	private PlayerBagProxy bagProxy;
	/// <summary>
	/// Selects which branch Show, Update and the buy handlers follow; defaults to COIN until Show
	/// sets it.
	/// </summary>
	private int curBuyCoinID = (int)Goods.COIN;
	private int oneBuyCost = 0;
	
	/// <summary>
	/// Seconds left until the next point (One) and until full (All) for each resource; ReFresh
	/// seeds them and Update counts them down.
	/// </summary>
	private float powerOneDownTime = 0.0f;
	private float powerAllDownTime = 0.0f;
	private float staminaOneDownTime = 0.0f;
	private float staminaAllDownTime = 0.0f;
	private List<TBuyGoldList> data = new List<TBuyGoldList>();
	
	
	/// <summary>
	/// Every copper purchase result listed since the buy panel was opened; its index matches the
	/// wrap item index passed to InitItem.
	/// </summary>
	private List<TBuyGoldList> curData = new List<TBuyGoldList>();
	public PlayerBaseInfo playerBaseInfo;
	
	public UILabel backTimeLabel;
	public UILabel fullTimeLabel;
	public UILabel frontBackLabel;
	public UILabel frontFullLabel;
	public UILabel backDescLabel;
	/// <summary>
	/// List indices whose crit animation has already played, so recycled rows don't replay it.
	/// </summary>
	Dictionary<int,int> mHasPlayItem = new Dictionary<int, int>();
	/// <summary>
	/// Hides all four copper panels so ShowGoldBuyInfo can switch on only the one that fits, then
	/// hooks the one, ten and VIP buttons.
	/// </summary>
	private void init()
	{
		seeVipPanel.transform.FindChild("Label").GetComponent<UILabel>().text = Game.GetLanguageByKey("MineBought00004");
		
		canBuyPanel.transform.gameObject.SetActive(false);
		seeVipPanel.transform.gameObject.SetActive(false);
		haveToMaxPanel.transform.gameObject.SetActive(false);
		buyPanel.transform.gameObject.SetActive(false);
		
		UIEventListener.Get(BuyTenCountBtn.gameObject).onClick += OnClickBuyTenCount;
		UIEventListener.Get(BuyOnceCountBtn.gameObject).onClick += OnClickBuyOnceCount;
		UIEventListener.Get(SeeVipBtn.gameObject).onClick += OnSeeVip;
	}
	void  initPhysicalDan()
	{
		physicalDan.SetActive(false);
		// i counts non-null children so each gets its own id, one lower per child; the child's
		// name carries that id for OnClickphysicalDan to parse.
		int i = 0;
		bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		for (int index = 0; index < grid.transform.childCount; index++)
		{
			if(grid.transform.GetChild(index) != null)
			{
				uint tid = (uint)(40000028-i);
				grid.transform.GetChild(index).name = tid.ToString();
				UIEventListener.Get(grid.transform.GetChild(index).gameObject).onClick = OnClickphysicalDan;
				// Only items the bag holds are shown, with their stack count; the outer
				// physicalDan object appears if at least one is held.
				if(bagProxy.packItems.ContainsKey(tid))
				{
					physicalDan.SetActive(true);
					grid.transform.GetChild(index).gameObject.SetActive(true);
					grid.transform.GetChild(index).FindChild("count").GetComponent<UILabel>().text = bagProxy.packItems[tid].serverInfo.count.ToString();
				}
				else
				{
					grid.transform.GetChild(index).gameObject.SetActive(false);
				}
				i++;
			}
		}
		// Reposition closes the gaps left by hidden children.
		grid.Reposition();
	}
	
	public  void OnClickphysicalDan(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(700039,0);
		// The id comes from the child's name set in initPhysicalDan; RefreshUse reads mUseTid when
		// the server confirms the use.
		mUseTid = int.Parse(obj.name);
		PlayerBagProxy.SendUseItem(mUseTid,1);
	}
	/// <summary>
	/// 显示部分
	/// </summary>
	public void Show(Coin coin)
	{
		UIEventListener.Get(cancelBtn.gameObject).onClick = OnClickClose;
		if(bgSprite != null)
		{
			UIEventListener.Get(bgSprite.gameObject).onClick = OnClickClose;
		}
		// Stored before the branch because every later handler and Update switch on curBuyCoinID.
		curBuyCoinID = coin.ID;
		if(coin.ID == (int)Goods.COIN)
		{
			coinIconSprite.spriteName = "Icon_3";
			//物理活力丹 
			ShowBottomBuyInfo();
			initPhysicalDan();
		}
		else if(coin.ID == (int)Goods.STAMINA)
		{
			coinIconSprite.spriteName = "Icon_4";
			//体力丹  
			ShowBottomBuyInfo();
		}
		else if(coin.ID == (int)Goods.COPPER)
		{
			init();
			ShowGoldBuyInfo();
		}
	}
	/// <summary>
	/// 显示金币 购买面板
	/// </summary>
	void ShowGoldBuyInfo()
	{
		VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(curBuyCoinID == (int)Goods.COPPER)
		{
			maxCount = proxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.GOLD);
			curCount = playerProxy.playerBaseInfo.goldBuyCount;
			
			// If curCount exceeds maxCount neither branch runs and the panels stay as init left
			// them.
			if(curCount < maxCount)
			{
				canBuyPanel.transform.gameObject.SetActive(true);
			}
			else if( curCount == maxCount)
			{
				// VipDic count minus one is taken as the top VIP level: there the player gets the
				// maxed-out panel, below it a prompt to view VIP.
				int v = DBStore.instance.VipDic().Count-1;
				if (playerProxy.playerBaseInfo.vipLevel == v)
				{
					canBuyPanel.transform.gameObject.SetActive(false);
					haveToMaxPanel.transform.gameObject.SetActive(true);
				}
				else
				{
					canBuyPanel.transform.gameObject.SetActive(false);
					seeVipPanel.transform.gameObject.SetActive(true);
				}
			}
			
			//一次多少
			CoinPurchase sp=null;
			// Price tier is the next purchase number capped at maxCount: curCount 4 with maxCount
			// 5 reads tier 5, curCount 2 reads tier 3. If no row is found, oneBuyCost keeps its
			// previous value.
			if(curCount+1>=maxCount)
			{
				sp=DBStore.instance.getCoinPurchase(maxCount);
			}
			else
			{
				sp=DBStore.instance.getCoinPurchase(curCount+1);
			}
			if(sp!=null)
			{
				oneBuyCost=sp.Cost;
			}
			onceBuyCount=DBStore.instance.getCoinLevel(playerProxy.playerBaseInfo.level).GetNum;
			
			oneBuyCountLabel.text = "[b]" + onceBuyCount;
		}
		// Example: a limit of 10 with 7 bought gives 3 left, shown with the limit through the
		// MineBought00002 format.
		lastCanbuyCoinCount = maxCount - curCount;
		limitBuyLabel.text = string.Format(Game.GetLanguageByKey("MineBought00002"),lastCanbuyCoinCount.ToString(),maxCount.ToString());
		oneBuyCostLabel.text = "[b]" + oneBuyCost;
	}
	
	/// <summary>
	/// 显示 物理活力丹 体力丹 购买信息 
	/// </summary>
	void ShowBottomBuyInfo()
	{
		
		// Reads the VIP limit and today's count for the current resource, picks the price tier as
		// ShowGoldBuyInfo does, and enables buying only while purchases remain; RefreshBuy calls
		// this again after each purchase.
		VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		int max = 0;
		int cur = 0;
		if(curBuyCoinID == (int)Goods.COIN)
		{
			max = proxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.ADD_POWER);
			cur = playerProxy.playerBaseInfo.powerBuyCount;
			SpiritPurchase sp=null;
			// Tier is the next purchase number capped at max; a missing row leaves onceBuyCount
			// and oneBuyCost unchanged.
			if(cur+1>=max)
			{
				sp=DBStore.instance.getSpiritPurchase(max);
			}
			else
			{
				sp=DBStore.instance.getSpiritPurchase(cur+1);
			}
			if(sp!=null)
			{
				onceBuyCount = sp.Add;
				oneBuyCost = sp.Cost;
			}
			
			oneBuyCountLabel.text = "[b]" + onceBuyCount;
			// The recovery gap is in seconds, as Update counts it down with Time.deltaTime, so
			// dividing by 60 shows whole minutes: 300 shows 5.
			backDescLabel.text = Game.GetLanguageByKeyValue("ErrorCode0038",(playerProxy.playerBaseInfo.powerRecoverGap)/60);
		}
		else
		{
			max = proxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.ADD_STAMINA);
			cur = playerProxy.playerBaseInfo.staminaBuyCount;
			StaminaPurchase sp=null;
			if(cur+1>=max)
			{
				sp = DBStore.instance.getStaminaPurchase(max);
			}
			else
			{
				sp = DBStore.instance.getStaminaPurchase(cur+1);
			}
			if(sp != null)
			{
				onceBuyCount = sp.Add;
				oneBuyCost = sp.Cost;
			}
			oneBuyCountLabel.text = "[b]" + onceBuyCount;
			
			
			backDescLabel.text = Game.GetLanguageByKeyValue("ErrorCode0038",(playerProxy.playerBaseInfo.staminaRecoverGap)/60);
		}
		//按钮 是否可以购买
		if(cur >= max)
		{
			// At or past the limit the button is blackened and disabled; its click handler is
			// attached only in the enabled branch.
			buyBtn.transform.FindChild("Background").GetComponent<UISprite>().color = new Color32(0, 0, 0, 255);
			buyBtn.isEnabled = false;
		}
		else
		{
			buyBtn.transform.FindChild("Background").GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
			buyBtn.isEnabled = true;
			UIEventListener.Get(buyBtn.gameObject).onClick = OnClickBuy;
		}
		
		// Remaining count is green while above zero and red otherwise, using NGUI color tags; max
		// 6 with cur 6 shows 0/6 in red.
		int lastCount = max - cur;
		if(lastCount > 0)
		{
			limitBuyLabel.text = "[462D14]" + Game.GetLanguageByKey("ErrorCode0016") + "[17861F]"+ lastCount + "/" + max;
		}
		else
		{
			limitBuyLabel.text = "[462D14]" + Game.GetLanguageByKey("ErrorCode0016") + "[EC0000]"+ lastCount + "/" + max;
		}
		//花费钱
		oneBuyCostLabel.text = "[b]" + oneBuyCost;
		
	}
	
	/// <summary>
	/// 10次
	/// </summary>
	public void OnClickBuyTenCount(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// Buys up to ten copper purchases, fewer when lastCanbuyCoinCount is lower: with 4 left,
		// four are bought at their summed tier prices. When diamonds fall short, the recharge
		// prompt opens instead.
		PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		//最大能购买次数
		if(lastCanbuyCoinCount >= 10)
		{
			buyCount = 10;
		}
		else
		{
			buyCount = lastCanbuyCoinCount;
		}
		buyCost = BuyCoinCostValue(buyCount);
		if(buyCost <= proxy.playerBaseInfo.diamond)
		{
			string langStr = Game.GetLanguageByKey("MineBought00011");
			string tip = string.Format(langStr,buyCost,buyCount);
			// 显示二次确认框 
			ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(tip),ConfirmBuyTen,true);
		}
		else
		{
			ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"),ConfirmSeeVip,true);
		}
	}
	/// <summary>
	/// 二次确认界面 买10次回调
	/// </summary>
	void ConfirmBuyTen()
	{
		// Runs only after the player confirms. The first opening of the results panel clears old
		// results; consumable type 3 makes RefreshBuy route the reply to the copper refresh.
		Game.GetAudioManager().PlayUIAudio(1001);
		PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(buyPanel!=null)
		{
			if(buyPanel.transform.gameObject.activeSelf == false)
			{
				curData.Clear();
				buyPanel.transform.gameObject.SetActive(true);
			}
			proxy.SetDiamondUse(PlayerProxy.DiamondUse.BUY_GOLD,1,buyCost,0);
			proxy.SendBuyConsumableType(3,(byte)buyCount);
		}
	}
	/// <summary>
	/// StartCoroutine runs this body up to the first yield at once, so buyAllCount holds this
	/// reply's total gold before RefreshBuy formats its tip. The reply's records are appended to
	/// curData and the list is rebuilt.
	/// </summary>
	IEnumerator RefreshBuyCoin()
	{
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		data = playerProxy.critDataList;
		
		buyAllCount = 0;
		lastDataCount = curData.Count;
		for(int i = 0;i < data.Count; i++)
		{
			buyAllCount += (int)data[i].gold;
			curData.Add(data[i]);
		}
		// Scrolls so the newest three rows show: with 5 records first is 2; with fewer than three
		// it stays 0.
		float first = 0.0f;
		if(curData.Count >=3)
		{
			first = curData.Count-3;
		}
		
		PublicFunction.SetPUIWrapContent(wrap,false,curData.Count,3,null,InitItem,wrap.GetNowSize());
		// Waits one frame so the wrap has laid out its items before moving.
		yield return 1;
		wrap.MoveAppointIndex(first);
	}
	/// <summary>
	/// Fills one recycled list row from curData[index]; the crit label shows only when rate is not
	/// 1.
	/// </summary>
	private void InitItem(GameObject item,int index)
	{
		GameObject mCritLabelobj = item.GetComponent<ItemBuyCoinComponent>().critLabel.gameObject;
		if(mCritLabelobj == null)
		{
			Debug.LogWarning("mCritLabelobj == null");
			return ;
		}
		TweenColor mTweenColor = mCritLabelobj.gameObject.GetComponent<TweenColor>();
		if(mTweenColor == null)
		{
			Debug.LogWarning("mTweenColor == null");
			return ;
		}
		TweenScale mTweenScale =  mCritLabelobj.gameObject.GetComponent<TweenScale>();
		if(mTweenScale == null)
		{
			Debug.LogWarning("mTweenScale == null");
			return ;
		}
		TBuyGoldList msg = curData[index];
		// An index seen before skips the animation and snaps the label to full scale and full
		// alpha, since the row is redrawn while scrolling.
		if(mHasPlayItem.ContainsKey(index))
		{
			mCritLabelobj.SetActive(msg.rate!=1);
			if(msg.rate != 1)
			{
				mCritLabelobj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				mTweenScale.enabled = false;
				mTweenColor.enabled = false;
				mTweenColor.GetComponent<UILabel>().color = new Color(mTweenColor.value.r,mTweenColor.value.g,mTweenColor.value.b,1.0f); 
				
			}
		}
		else
		{
			// First showing of this index: record it and play the color and scale tweens from the
			// start.
			mHasPlayItem[index] = index;
			mCritLabelobj.SetActive(msg.rate != 1);
			if(msg.rate != 1)
			{
				mTweenColor.ResetToBeginning();
				mTweenScale.ResetToBeginning();
				mTweenColor.PlayForward();
				mTweenScale.PlayForward();
			}
		}
		item.GetComponent<ItemBuyCoinComponent>().ShowItemDetails(msg,index);
	}
	/// <summary>
	/// 购买金币的计算  一次传进 要买多少次 
	/// </summary>
	int BuyCoinCostValue(int buyCount)
	{
		// Sums the price of each of the next buyCount purchases from tier curCount+1, clamping to
		// maxCount's tier: curCount 3, maxCount 5, buyCount 3 prices tiers 4, 5, 5. A missing row
		// reuses the last known price, starting from oneBuyCost; zero purchases cost 0.
		int allCost = 0;
		CoinPurchase sp=null;
		int curC=curCount;
		int tierCost=oneBuyCost;
		for(int i = 0;i < buyCount; i++)
		{
			curC++;
			if(curC>=maxCount)
			{
				sp=DBStore.instance.getCoinPurchase(maxCount);
			}
			else
			{
				sp=DBStore.instance.getCoinPurchase(curC);
			}
			if(sp!=null)
			{
				tierCost=sp.Cost;
			}
			allCost += tierCost;
		}
		return allCost;
	}
	
	
	/// <summary>
	/// 1次
	/// </summary>
	public void OnClickBuyOnceCount(GameObject go)
	{
		// Same flow as ConfirmBuyTen for a single purchase, without a confirmation dialog; the
		// diamond check uses oneBuyCost, the next tier's price.
		Game.GetAudioManager().PlayUIAudio(1001);
		PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		
		if(oneBuyCost <= proxy.playerBaseInfo.diamond)
		{
			if(buyPanel!=null)
			{
				if(buyPanel.transform.gameObject.activeSelf == false)
				{
					curData.Clear();
					buyPanel.transform.gameObject.SetActive(true);
				}
				proxy.SetDiamondUse(PlayerProxy.DiamondUse.BUY_GOLD,1,oneBuyCost,0);
				buyCount = 1;
				proxy.SendBuyConsumableType(3,(byte)buyCount);
			}
		}
		else
		{
			ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"),ConfirmSeeVip,true);
		}
	}
	
	void ConfirmSeeVip()
	{
		// The two VIP entry points differ only in this flag: true after running short of diamonds,
		// false from the VIP button.
		VIPProxy.mPanelRechargeSign = true;
		//进入VIP界面 
		Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME,true, true,null,EUILayer.MaxLayer);
	}
	/// <summary>
	/// 打开VIP
	/// </summary>
	public void OnSeeVip(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		VIPProxy.mPanelRechargeSign = false;
		//进入VIP界面 
		Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME,true, true,null,EUILayer.MaxLayer);
	}
	/// <summary>
	/// 购买体力 精力
	/// </summary>
	public void OnClickBuy(GameObject go)
	{
		// Consumable type 1 buys COIN and 2 buys STAMINA, matching the branches in RefreshBuy; the
		// request goes out only when PlayerInfoCheck passes for oneBuyCost diamonds.
		Game.GetAudioManager().PlayUIAudio(1001);
		PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		//需要钻石
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,oneBuyCost,false))
		{
			if(curBuyCoinID == (int)Goods.COIN)
			{
				proxy.SetDiamondUse(PlayerProxy.DiamondUse.BUY_AP,1,oneBuyCost,curCount+1);
				proxy.SendBuyConsumableType(1,(byte)onceBuyCount);
			}
			else if(curBuyCoinID == (int)Goods.STAMINA)
			{
				proxy.SetDiamondUse(PlayerProxy.DiamondUse.BUY_STAMINA,1,oneBuyCost,curCount+1);
				proxy.SendBuyConsumableType(2,(byte)onceBuyCount);
			}
		}
	}
	
	/// <summary>
	/// 使用道具
	/// </summary>
	public void ClickUseItem(GameObject go)
	{
		// TryParse leaves curTid at 0 for a non-numeric name, so such objects send nothing.
		Debug.Log("ClickUseItem " + go.name);
		int curTid = 0;
		int.TryParse(go.name, out curTid);
		if(curTid > 0)
		{
			mUseTid = curTid;
			Game.GetAudioManager().PlayUIAudio(1001);
			PlayerBagProxy.SendUseItem(curTid,1);
		}
	}
	public void OnClickClose(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700007);
		Game.GetUIManager().CloseWnd(CoinBuyUseTipsWnd.NAME, false);
	}
	
	public void RefreshBuy(NGAckBuyConsumable msg)
	{
		// Server reply for a purchase; types 1 and 2 come from OnClickBuy, type 3 from the copper
		// handlers. Types 1 and 2 show the granted amount and redraw the limits.
		if(msg.consumableType == 1)
		{
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKeyValue("ErrorCode0018",onceBuyCount));
			//物理活力  
			ShowBottomBuyInfo();
			
		}
		else if(msg.consumableType == 2)
		{
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKeyValue("ErrorCode0019",onceBuyCount));
			//体力丹  
			ShowBottomBuyInfo();
		}
		else if(msg.consumableType == 3)
		{
			// The coroutine must start before the tip because it computes buyAllCount;
			// ShowGoldBuyInfo then updates limits and price for the next purchase.
			StartCoroutine(RefreshBuyCoin());
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKeyValue("ErrorCode0032",buyAllCount));
			ShowGoldBuyInfo();
		}
	}
	/// <summary>
	/// 使用道具成功后刷新
	/// </summary>
	public void RefreshUse()
	{
		// Nothing happens until a use request has been sent; for COIN the grid is rebuilt so
		// counts and used-up items update.
		if(mUseTid != 0)
		{
			Item msg = DBStore.instance.getItem(mUseTid);
			if(msg != null)
			{
				if(curBuyCoinID == (int)Goods.COIN)
				{
					initPhysicalDan();
					Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKeyValue("ErrorCode0018",msg.ItemEffectValue));
				}
				else 
				{
					Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKeyValue("ErrorCode0019",msg.ItemEffectValue));
				}
			}
		}
	}
	
	void Update()
	{
		// Runs only after ReFresh supplies playerBaseInfo; at full, both countdowns are zeroed and
		// a full message replaces them.
		if(playerBaseInfo != null)
		{
			//回复时间
			if(curBuyCoinID == (int)Goods.COIN)
			{
				//活力
				if(playerBaseInfo.powerMax <= playerBaseInfo.power)
				{
					powerAllDownTime = 0;
					powerOneDownTime = 0;
					fullTimeLabel.gameObject.SetActive(false);
					backTimeLabel.gameObject.SetActive(false);
					//文本提示
					if(powerAllDownTime == 0.0f)
					{
						frontFullLabel.gameObject.SetActive(false);
						frontBackLabel.text = Game.GetLanguageByKey("ErrorCode0039");
					}
				}
				//普通活力
				else
				{
					// The power countdown only runs while powerOneDownTime is positive.
					if(powerOneDownTime > 0)
					{
						//全的时间
						powerAllDownTime = (playerBaseInfo.powerMax - playerBaseInfo.power -1)*playerBaseInfo.powerRecoverGap + powerOneDownTime;
						//显示 两个倒计时
						fullTimeLabel.gameObject.SetActive(true);
						backTimeLabel.gameObject.SetActive(true);
						//文本提示
						frontFullLabel.gameObject.SetActive(true);
						frontBackLabel.text = Game.GetLanguageByKey("ErrorCode0034");
						frontFullLabel.text = Game.GetLanguageByKey("ErrorCode0035");
						//一个
						if(powerOneDownTime < 0.0f)
						{
							powerOneDownTime = 0.0f;
						}
						//全部
						if(powerAllDownTime < 0.0f)
						{
							powerAllDownTime = 0.0f;
						}
						if(powerAllDownTime > 0)
						{
							fullTimeLabel.text =  "[b]" + HundleTime((int)powerAllDownTime);
						}
						backTimeLabel.text =  "[b]" + HundleTime((int)powerOneDownTime);
						
						// Frame time is subtracted here; ReFresh re-seeds the value from server
						// time.
						powerOneDownTime -= Time.deltaTime;
					}
				}
			}
			//体力丹
			else if(curBuyCoinID == (int)Goods.STAMINA)
			{
				//体力
				if(playerBaseInfo.staminaMax <= playerBaseInfo.stamina)
				{
					staminaOneDownTime = 0;
					staminaAllDownTime = 0;
					fullTimeLabel.gameObject.SetActive(false);
					backTimeLabel.gameObject.SetActive(false);
					//文本提示
					if(staminaAllDownTime == 0.0f)
					{
						frontFullLabel.gameObject.SetActive(false);
						frontBackLabel.text = Game.GetLanguageByKey("ErrorCode0040");
					}
				}
				//普通体力
				else
				{
					//全的时间
					staminaAllDownTime = (playerBaseInfo.staminaMax - playerBaseInfo.stamina -1)*playerBaseInfo.staminaRecoverGap + staminaOneDownTime;
					//显示 两个倒计时
					fullTimeLabel.gameObject.SetActive(true);
					backTimeLabel.gameObject.SetActive(true);
					//文本提示
					frontFullLabel.gameObject.SetActive(true);
					frontBackLabel.text = Game.GetLanguageByKey("ErrorCode0036");
					frontFullLabel.text = Game.GetLanguageByKey("ErrorCode0037");
					//一个
					if(staminaOneDownTime < 0.0f)
					{
						staminaOneDownTime = 0.0f;
					}
					//全部
					if(staminaAllDownTime < 0.0f)
					{
						staminaAllDownTime = 0.0f;
					}
					fullTimeLabel.text =  "[b]" + HundleTime((int)staminaAllDownTime);
					backTimeLabel.text =  "[b]" + HundleTime((int)staminaOneDownTime);
					
					staminaOneDownTime -= Time.deltaTime;
				}
			}
		}
	}
	/// <summary>
	/// 处理单个时间
	/// </summary>
	public string HundleTime(int time)
	{
		// Splits seconds into two-digit h:m:s: 3725 gives 01:02:05. Hours of 100 or more print in
		// full.
		string str = string.Empty;
		int h = time / 3600;
		int temp = time % 3600;
		int m = temp / 60;
		int s = temp % 60;
		str = HundleStr(h) + ":" + HundleStr(m)
			+ ":" + HundleStr(s);
		return str;
	}
	/// <summary>
	/// 处理单个时间
	/// </summary>
	public string HundleStr(int value)
	{
		// Pads single digits with a leading zero, so 7 becomes 07.
		string str = value.ToString();
		if(value < 10)
		{
			str = "0"+value.ToString();
		}
		return str;
	}
	/// <summary>
	/// 刷新
	/// </summary>
	/// <param name="info">Info.</param>
	public void ReFresh(PlayerBaseInfo info)
	{
		// Seeds time to the next point as gap minus elapsed time modulo gap: gap 300 with 420
		// seconds since the last update gives 180. A full resource zeroes both countdowns.
		playerBaseInfo = info;
		
		//一个 活力状态
		powerOneDownTime = Mathf.Floor((int)info.powerRecoverGap - (((int)Game.GetTimeManager().serverTime - (int)info.lastPowerUpdateTime)%(int)info.powerRecoverGap));
		//如果活力满 当前时间按零 
		if(info.powerMax <= info.power)
		{
			powerOneDownTime = 0;
			powerAllDownTime = 0;
		}
		
		//一个 精力状态 
		staminaOneDownTime = Mathf.Floor(info.staminaRecoverGap - (((uint)Game.GetTimeManager().serverTime - info.lastStaminaUpdateTime)%info.staminaRecoverGap));
		
		//如果体力满 当前时间按零 
		if(info.staminaMax <= info.stamina)
		{
			staminaOneDownTime = 0;
			staminaAllDownTime = 0;
		}
	}
}
