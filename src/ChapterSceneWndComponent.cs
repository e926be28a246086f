/*
 * Drives the detail panel for one PVE stage. ShowSceneWnd takes a ChapterScene and fills in the
 * name, stars, monster icon, suggested power, drop icons and exp and coin labels, then calls
 * InitSweepCount to set up the sweep and reset controls. A battle click checks stamina and the
 * chapter's open level, then opens the embattle window with the chapter and scene IDs. A sweep
 * click checks the unlock level, full stars and stamina for count times the per-fight cost, then
 * asks PVEProxy to sweep. The static ONE_FIGHT_POWER_COST is set from the scene's SpiritNeed in
 * ShowSceneWnd, and the exp, sweep and battle code reads it, so ShowSceneWnd must run first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SanGuo.DB;

public class ChapterSceneWndComponent : MonoBehaviour
{
	public UILabel sceneName;
	public UILabel powerUse;
	public UILabel sweepSignNum;
	public UILabel sweepBtnNumLabel;//扫荡按钮显示扫荡次数

	public UILabel sceneDescLabel;

	public UILabel coinLabel;
	public UILabel roleExpLabel;
	public UILabel heroExpLabel;
	
	public UIButton closeBtn;
	public UIButton sweepBtn;
	public UIButton battleBtn;
	public UIButton embattleBtn;
	
	public List<UISprite> stars;
	
	public GameObject sweepInfoObj;//歼灭副本信息
	public UIGrid rewardGrid;//通关掉落物品
	public UISprite monsterIcon;//副本怪
	public UILabel fightPower;//推荐战力
	public UILabel willGetRewardLabel;

	public GameObject talkObj;
	public UISprite talkSprite;
	public UILabel talkLabel;

	public GameObject resetInfoObj;
	public UILabel resetCountLabel;
	public UIButton resetBtn;
	public UILabel resetBtnLabel;

	public UIButton oneSweepBtn;
	public UISprite hardLevelSceneNameBG;

	private List<PVEProxy.ChapterScene> listScenes;

	private int sweepCount;
	private int curStar;
	private int currentSweepNum = 0;	//玩家输入的扫荡次數
	/// <summary>
	/// Resolved in ShowSceneWnd from PVEProxy.sceneToChapterDic, or 0 when the scene has no entry;
	/// sent with battle and sweep requests.
	/// </summary>
	private int chapterID;

	//datas
	public PVEProxy.ChapterScene		mSceneInfo;
	/// <summary>
	/// Count used by the multi-sweep button: 10 when the scene has no reset cost table, otherwise
	/// the fights left, with a floor of 0.
	/// </summary>
	private int				mShowSweepCount;
	/// <summary>
	/// Cleared when a sweep request is sent, so further sweep clicks do nothing until something
	/// sets it true again.
	/// </summary>
	public	bool sweepHasShow=true;//防止扫荡事件瞬间被点击.
	/// <summary>
	/// Static, so every instance shares the value last written by ShowSceneWnd.
	/// </summary>
	static int ONE_FIGHT_POWER_COST = 1;

	private void Start ()
	{
		// Only these three buttons are bound once; the sweep and one-sweep buttons are rebound by
		// InitSweepCount on each show.
		UIEventListener.Get(closeBtn.gameObject).onClick = OnClickCloseBtn;
		UIEventListener.Get(battleBtn.gameObject).onClick = OnClickBattleBtn;
		UIEventListener.Get(embattleBtn.gameObject).onClick = OnClickEmBattleBtn;
	}
	
	public void OnClickSweepBtn(GameObject obj)
	{
		// A count of 0 makes _clickSweep show the no-attempts tip instead of sending anything.
		_clickSweep(mShowSweepCount);
	}
	
	//新手教程点击按钮
	public void OnClickBattleBtnGuide(int index)
	{
		// Same checks as OnClickBattleBtn, but the tutorial index is passed through into the
		// embattle window data.
		if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_AP,ONE_FIGHT_POWER_COST))
			return;
		
		Chapter tempChapter = DBStore.instance.getChapter(chapterID);
		if (null == tempChapter)
			return;
		
		//判断玩家是否满足1条件
		if(!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL,tempChapter.OpenLv))
			return;
		
		// A non-empty reset cost list means fights are capped at FightMaxTimes; with FightMaxTimes
		// 3 and curFightCount 3 the tip shows and no window opens.
		if(mSceneInfo.scene.FightResetDiamond.Count>0)
		{
			if(mSceneInfo.curFightCount<mSceneInfo.scene.FightMaxTimes)
			{
				OpenEmbattleWnd(index);
			}
			else
			{
				CALNEREN.Patterns.Facade.Instance.SendNotification(
					NotifyEnum.ShowTextTips,
					Game.GetLanguageByKey("CustomsPointUI00000021"));
			}
		}
		else
		{
			OpenEmbattleWnd(index);
		}
	}
	
	public void OnClickBattleBtn(GameObject obj)
	{
		if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_AP,ONE_FIGHT_POWER_COST))
			return;
		
		Chapter tempChapter = DBStore.instance.getChapter(chapterID);
		if (null == tempChapter)
			return;
		
		//判断玩家是否满足1条件
		if(!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL,tempChapter.OpenLv))
			return;
		
		// Without a reset cost list the attempt count is not checked here.
		if(mSceneInfo.scene.FightResetDiamond.Count>0)
		{
			if(mSceneInfo.curFightCount<mSceneInfo.scene.FightMaxTimes)
			{
				OpenEmbattleWnd();
			}
			else
			{
				CALNEREN.Patterns.Facade.Instance.SendNotification(
					NotifyEnum.ShowTextTips,
					Game.GetLanguageByKey("CustomsPointUI00000021"));
			}
		}
		else
		{
			OpenEmbattleWnd();
		}
	}
	
	/// <summary>
	/// value1 carries the chapter and value2 the scene, and the embattle window uses these to start
	/// the PVE fight.
	/// </summary>
	private void OpenEmbattleWnd(int index = 0)
	{
		Game.GetAudioManager().PlayUIAudio(700005);
		EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
		data.embattleType = EmbattleProxy.EmbattleType.PVE;
		data.value1 = chapterID;
		data.value2 = mSceneInfo.scene.ID;
		data.index = index;
		Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME,true,true,data,EUILayer.MaxLayer);
	}
	
	public void OnClickEmBattleBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// Also sets the static mode on EmbattleProxy, then opens the window for the main formation
		// without stage IDs.
		EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.kMainFormId;
		EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
		data.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
		Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME,true,true,data,EUILayer.MaxLayer);
	}
	
	public void OnClickCloseBtn(GameObject obj)
	{
		gameObject.SetActive(false);
		Game.GetUIManager().CloseWnd(PVESceneWnd.NAME);
		PVEProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
		// Clears the guide flag so a later opening is not treated as coming from the tutorial.
		proxy.pveSceneFromGuide=false;
		Game.GetAudioManager().PlayUIAudio(700007);
	}
	
	//显示副本信息
	public void ShowSceneWnd (PVEProxy.ChapterScene sceneInfo)
	{
		// Set first because UpdateExp and InitSweepCount, called at the end of this method,
		// multiply and divide by it.
		ONE_FIGHT_POWER_COST = sceneInfo.scene.SpiritNeed;
		this.sceneName.text = Game.GetLanguageByKey(sceneInfo.scene.NameID);
		// Indices below curStar get the filled sprite and indices curStar to 4 get the empty one;
		// with curStar 2, slots 0 and 1 are filled and 2 to 4 are empty.
		for (int index=0;index<sceneInfo.curStar;++index)
		{
			// Indices past the list length are skipped, so fewer than five star sprites is
			// allowed.
			if(index < this.stars.Count)
			{
				stars[index].spriteName = "Sanguo_UI_BFuben_Star";
			}
		}

		for (int index=4;index>=sceneInfo.curStar;--index)
		{
			if(index < this.stars.Count)
			{
				stars[index].spriteName = "SG_UI_ACustomsPass_StarK";
			}
		}

		foreach(UISprite item in stars)
		{
			item.gameObject.SetActive(true);
		}

		// The sweep info block is shown only for stages whose totalStar is exactly 3.
		if (sceneInfo.totalStar == 3 && null != sweepInfoObj)
		{
			sweepInfoObj.SetActive(true);
		}
		else if (null != sweepInfoObj)
		{
			sweepInfoObj.SetActive(false);
		}
		
		PVEProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
		if (proxy.sceneToChapterDic.ContainsKey(sceneInfo.scene.ID))
		{
			chapterID = proxy.sceneToChapterDic[sceneInfo.scene.ID];
		}
		else
		{
			chapterID = 0;
		}
		
		// Stored before ShowSceneInfo and InitSweepCount, which read it through the field.
		mSceneInfo = sceneInfo;
		
		SanGuo.DB.MonsterBase monsterBase = DBStore.instance.getMonsterBase(mSceneInfo.scene.MonsterID);
		
		// When no monster row is found, the icon keeps its previous sprite and click handler.
		if (null != monsterBase)
		{
			UIAtlas icon = Game.GetResourceManager ().GetIconAtlasByKey (monsterBase.HeroIcon);
			
			if (icon != null)
			{
				monsterIcon.atlas = icon;
			}
			
			monsterIcon.spriteName = monsterBase.HeroIcon;
			UIEventListener.Get(monsterIcon.gameObject).onClick = OnClickMonsterIcon;
		}
		
		fightPower.text = "[b]"+mSceneInfo.scene.SuggestFighting.ToString();
		
		ShowSceneInfo(mSceneInfo);
		InitSweepCount();
	}

	/// <summary>
	/// Toggles the monster's speech bubble; any pending TimeDelay is destroyed first so an old
	/// timer cannot hide a bubble that is shown again.
	/// </summary>
	public void OnClickMonsterIcon(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		if (talkObj.GetComponent<TimeDelay>() != null)
		{
			TimeDelay timeDelay = talkObj.GetComponent<TimeDelay>();
			Destroy(timeDelay);
			timeDelay = null;
		}
		if (!talkObj.activeSelf)
		{
			SanGuo.DB.MonsterBase monsterBase = DBStore.instance.getMonsterBase(mSceneInfo.scene.MonsterID);
			if (null != monsterBase)
			{
				// The bubble is given at least 40 wide and the atlas sprite's height; Update
				// widens it to fit the text.
				if (talkSprite.width < 40)
				{
					talkSprite.width = 40;
				}
				talkSprite.height = talkSprite.GetAtlasSprite().height;
				talkObj.SetActive(true);
				talkLabel.gameObject.SetActive(true);
				talkLabel.text = Game.GetLanguageByKey(monsterBase.MonsterSpeaking);
				// Hides the bubble by itself after 8 seconds through HideTalkObj.
				talkObj.AddComponent<TimeDelay>().Init(8f,HideTalkObj);
			}
		}
		else
		{
			talkObj.SetActive(false);
			talkLabel.gameObject.SetActive(false);
		}
	}

	void Update()
	{
		if (talkObj.activeSelf)
		{
			// Only grows the bubble to the label width plus 40; it never shrinks here, and
			// HideTalkObj puts it back to 40.
			if (talkSprite.width < talkLabel.width + 40)
			{
				talkSprite.width = talkLabel.width + 40;
			}
		}
	}

	private void HideTalkObj()
	{
		talkSprite.width = 40;
		talkLabel.text = string.Empty;
		talkObj.SetActive(false);
		if (talkObj.GetComponent<TimeDelay>() != null)
		{
			TimeDelay timeDelay = talkObj.GetComponent<TimeDelay>();
			Destroy(timeDelay);
			timeDelay = null;
		}
		talkLabel.gameObject.SetActive(false);
	}

	public void UpdateExp()
	{
		// Exp shown is the per-stamina rate for the player's level times the scene's stamina cost;
		// a rate of 10 and a cost of 6 show 60.
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		int roleLv = playerProxy.level;
		RoleExp roleExp = DBStore.instance.getRoleExp(roleLv);
		
		if (null != roleExp && null != roleExpLabel)
		{
			roleExpLabel.text = "[b]"+(roleExp.ExpGetPerSpirit*ONE_FIGHT_POWER_COST).ToString();
			heroExpLabel.text = "[b]"+(roleExp.ExpSpiritHero*ONE_FIGHT_POWER_COST).ToString();
		}
		
		if (null != coinLabel)
		{
			// Coin shows the first NumGet entry of the scene.
			coinLabel.text = "[b]"+ mSceneInfo.scene.NumGet[0].count.ToString();
		}
	}
	
	public void ShowSceneInfo(PVEProxy.ChapterScene scene)
	{
		UpdateExp();
		
		BetterList<Transform> allIcons = rewardGrid.GetChildList();
		foreach (Transform tempTrans in allIcons)
		{
			// Detached before Destroy because Destroy only runs at frame end, and Reposition would
			// still lay out children that were not detached.
			tempTrans.parent = null;
			Destroy(tempTrans.gameObject);
		}
		
		rewardGrid.Reposition();
		
		Vector3 iconScale = new Vector3(0.9f,0.9f,0.9f);
		Dropbox db = DBStore.instance.getDropbox(scene.scene.DropBoxID);
		if (null != db)
		{
			for (int i=0; i<db.Items.Count; ++i)
			{
				// At most four drop icons are shown.
				if (i >= 4)
					break;
				
				GameObject obj = IconManager.GetInstance().GetIconByKey(null, db.Items[i].id, IconType.ItemIcon, 10, IconSize.Fine);//初始化场景的掉落
				obj.transform.parent = rewardGrid.transform;
				obj.transform.localScale = iconScale;
				obj.transform.localPosition = Vector3.one;
				// The item ID is stored as the object name so OnClickRewardIcon can parse it back.
				obj.name = db.Items[i].id.ToString();
				
				UIEventListener.Get(obj).onClick = OnClickRewardIcon;
			}
			
			if (db.Items.Count == 0 && null != willGetRewardLabel)
			{
				willGetRewardLabel.gameObject.SetActive(false);
			}
		}
		else if (null != willGetRewardLabel)
		{
			willGetRewardLabel.gameObject.SetActive(false);
		}
		
		rewardGrid.Reposition();
		
		sceneDescLabel.text = "[b]"+Game.GetLanguageByKey(scene.scene.CarbonDec);
	}
	
	public void OnClickRewardIcon(GameObject go)
	{
		int itemID = 0;
		// A name that does not parse leaves itemID at 0, so nothing opens.
		int.TryParse(go.name,out itemID);
		if (itemID > 0)
		{
			VIPProxy vipProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			if (null != vipProxy)
			{
				Game.GetAudioManager().PlayUIAudio(1001);
				vipProxy.OpenTipById(itemID);
			}
		}
	}
	
	public void OnClickOneSweepBtn(GameObject go)
	{
		_clickSweep(1);
	}

	private void _clickSweep(int sweepCount)
	{
		if (sweepHasShow)
		{
			PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			// The required level is parsed from the Value of RoleBase row 99; TryParse overwrites
			// the 12.
			int clearGuankaLevel = 12;
			RoleBase roleBase = DBStore.instance.getRoleBase(99);
			int.TryParse(roleBase.Value,out clearGuankaLevel);

			if (playerProxy.level >= clearGuankaLevel)
			{
				// Sweeping needs every star of the stage.
				if (mSceneInfo.curStar >= mSceneInfo.totalStar)
				{
					if(sweepCount==0)
					{
						Game.GetAudioManager().PlayUIAudio(1002);
						CALNEREN.Patterns.Facade.Instance.SendNotification(
							NotifyEnum.ShowTextTips,
							Game.GetLanguageByKey("CustomsPointUI00000021"));
					}
					else if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_AP, ONE_FIGHT_POWER_COST*sweepCount))//体力够
					{
						// Needs stamina for cost times count; a cost of 6 and 10 sweeps require
						// 60.
						Game.GetAudioManager().PlayUIAudio(1001);
						PVEProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
						proxy.curSweepSceneID = (uint)mSceneInfo.scene.ID;
						playerProxy.hasPVESweep = true;
						// Updates the cached sweep item's count from the bag, with 0 when the bag
						// has none.
						if (null != proxy.cacheSweepItemInfo)
						{
							PlayerBagProxy bagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

							if (bagProxy.packItems.ContainsKey((uint)proxy.cacheSweepItemInfo.itemID))
							{
								proxy.cacheSweepItemInfo.curCount = (int)bagProxy.packItems[(uint)proxy.cacheSweepItemInfo.itemID].serverInfo.count;
							}
							else
							{
								proxy.cacheSweepItemInfo.curCount = 0;
							}
						}
						if (null != proxy)
						{
							// Returns right after sending, so the reset to true below is skipped
							// and more clicks are ignored.
							sweepHasShow=false;//防止爆发点击
							proxy.SendReqPVESweep(chapterID, mSceneInfo.scene.ID,(ushort)sweepCount);
							return;
						}
					}
				}
				else
				{
					Game.GetAudioManager().PlayUIAudio(1002);
					CALNEREN.Patterns.Facade.Instance.SendNotification(
						NotifyEnum.ShowTextTips,
						Game.GetLanguageByKey("CustomsPointUI00000025")
					);
				}
			}
			else
			{
				Game.GetAudioManager().PlayUIAudio(1002);
				CALNEREN.Patterns.Facade.Instance.SendNotification(
						NotifyEnum.ShowTextTips,
						Game.GetLanguageByKeyValue("CustomsPointUI00000024",clearGuankaLevel)
				);
			}
			// Reached on every path that sends no request, including a failed stamina check.
			sweepHasShow=true;
		}
	}
	
	public void InitSweepCount()
	{
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

		sweepBtn.gameObject.SetActive(true);
		// Rebound on each show; assigning onClick replaces the earlier handler instead of adding
		// one.
		UIEventListener.Get(sweepBtn.gameObject).onClick = OnClickSweepBtn;
		UIEventListener.Get(oneSweepBtn.gameObject).onClick = OnClickOneSweepBtn;

		int powerCanUse = playerProxy.power/ONE_FIGHT_POWER_COST;
		PlayerBagProxy bagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		
		if (powerUse != null)
		{
			powerUse.text = "[b]"+ONE_FIGHT_POWER_COST.ToString();
			if (playerProxy.power < ONE_FIGHT_POWER_COST)
			{
				// Cost label turns red when current stamina is below one fight's cost.
				powerUse.color = new Color(1, 0, 0);
			}
			else
			{
				powerUse.color = new Color(1, 1, 1);
			}
		}
		
		if (mSceneInfo.scene.FightResetDiamond.Count == 0)
		{
			mShowSweepCount = 10;
			resetInfoObj.SetActive(false);
		}
		else
		{
			resetInfoObj.SetActive(true);
			// With FightMaxTimes 5 and curFightCount 7 this gives -2, which the floor below turns
			// into 0.
			int useableAbleCount = mSceneInfo.scene.FightMaxTimes - mSceneInfo.curFightCount;
			if (useableAbleCount < 0)
				useableAbleCount = 0;
			mShowSweepCount = (short)useableAbleCount;//最大扫荡次数
			ShowSceneResetInfo();
		}
		
		string showSweepInfo = string.Empty;
		if (mShowSweepCount == 0)
		{
			// NGUI colour tags: red when no sweeps are left, green otherwise.
			showSweepInfo = "[ff0000]"+mShowSweepCount.ToString()+"[-]";
		}
		else
		{
			showSweepInfo = "[00ff00]"+mShowSweepCount.ToString()+"[-]";
		}
		sweepBtnNumLabel.text = Game.GetLanguageByKeyValue("CustomsPointUI00000007",showSweepInfo);
	}
	
	/// <summary>
	/// The reset button appears only when no fights are left; otherwise the label just shows
	/// remaining over maximum.
	/// </summary>
	public void ShowSceneResetInfo()
	{
		int useableAbleCount = mSceneInfo.scene.FightMaxTimes - mSceneInfo.curFightCount;
		if (useableAbleCount < 0)
			useableAbleCount = 0;
		
		if (useableAbleCount == 0)
		{
			resetBtn.gameObject.SetActive(true);
			int tempResetCount = mSceneInfo.curResetCount;
			// The index into the cost list is capped at its last entry; with 3 costs and
			// curResetCount 5 the cost at index 2 is shown.
			if (mSceneInfo.curResetCount >= mSceneInfo.scene.FightResetDiamond.Count)
			{
				tempResetCount = mSceneInfo.scene.FightResetDiamond.Count-1;
			}
			int resetCost = mSceneInfo.scene.FightResetDiamond[tempResetCount].count;
			resetBtnLabel.text = "[b]"+Game.GetLanguageByKey("CustomsPointUI00000020")+resetCost.ToString();
			// resetCost and tempResetCount are captured now, while curResetCount is read again at
			// click time.
			UIEventListener.Get(resetBtn.gameObject).onClick = delegate (GameObject go)
			{
				if (mSceneInfo.curResetCount < mSceneInfo.scene.FightResetDiamond.Count)
				{
					if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,resetCost))
					{
						PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
						// Records the diamond use with the reset number tempResetCount + 1, then
						// sends the reset request for this scene.
						playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.RESET_PVE_FIGHTCOUNT,1,resetCost,tempResetCount+1);
						PVEProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
						proxy.SendReqSceneReset((uint)mSceneInfo.scene.ID);
					}
				}
				else
				{
					CALNEREN.Patterns.Facade.Instance.SendNotification(
						NotifyEnum.ShowTextTips,
						Game.GetLanguageByKey("CustomsPointUI00000022"));
				}
			};
		}
		else
		{
			resetBtn.gameObject.SetActive(false);
		}
		
		resetCountLabel.text = "[b]"+useableAbleCount.ToString()+"/"+mSceneInfo.scene.FightMaxTimes.ToString();
	}
}
