/*
 * Drives a hero panel with a breakthrough section and a star-up section, both acting on the hero
 * uid that SetHeroExceedInfo stores. SetHeroStar reads the star table row for the hero's current
 * star. From it, it fills the copper cost, the material icon and progress slider, and switches to
 * the soul window at max star. It also caches StarBl, starCopperNum and starTid for the click
 * handlers. ExceedHero sets the lvbl and itembl flags that MSGHeroExceed reads to pick a tip, so
 * SetHeroStar and ExceedHero must run before their handlers act on fresh state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class UI_HeroExceed : MonoBehaviour {

	public UILabel grade;
	public UILabel addGrade;
	public UILabel hpBase;
	public UILabel addHpBase;	//体力突破
	public UILabel patkBase;
	public UILabel addpatkBase;
	public UILabel pdefBase;
	public UILabel addPdefBase;
	public UILabel matkBase;
	public UILabel addMatkBase;
	public UILabel mdefBase;
	public UILabel addMdefBase;
	public UILabel astrictLv;
	/// <summary>
	/// Clicking it calls MSGHeroExceed, which Start adds as a listener.
	/// </summary>
	public GameObject exceedBtn;

	public UI_SkillUpgrade skill1;
	public UI_SkillUpgrade skill2;	

	/// <summary>
	/// SetItemPos positions the first one to three entries, so the array needs at least as many
	/// entries as the count passed.
	/// </summary>
	public UI_ExceedItem[] exceedItem;

	public UI_EmbattleErr  err;

	//右侧技能展开
	public UISprite openSkillSp;
	public UILabel openSkillLabel;
	public UILabel openSkillType;

	public GameObject openWnd;
	public GameObject closeWnd;

	public UILabel closeHpBase;
	public UILabel closePatkBase;
	public UILabel closePdefBase;
	public UILabel closeMdefBase;
	public UILabel closeMatkBase;

	public UI_SkillUpgrade closeSkill1;
	public UI_SkillUpgrade closeSkill2;
	public UI_SkillUpgrade closeSkill3;

	public UI_HeroSkillDetailed skillDetailed;

	public UISpriteAnimation eff1;
	public UISpriteAnimation eff2;

	public GameObject starCopper;
	public GameObject copper;

	/// <summary>
	/// Hero uid set by SetHeroExceedInfo and sent with both the break-up and the star-up requests.
	/// </summary>
	private ulong uid;
	/// <summary>
	/// Written by OpenUI from exceedData.grade and passed to ShowSkillGiftProp.
	/// </summary>
	private int gride;//用于查看技能

	public GameObject iconPar;
	public UILabel starUpSlider;
	public GameObject addStarUp;
	public GameObject starUpBtn;
	public UISlider starSlider;
	public GameObject openSkill;
	public GameObject openLabel;
	public GameObject openLabel1;
	public GameObject closeLabel;

	//--------------------------------------------------
	//清除ui缓存值
	private int starCopperNum;	
	/// <summary>
	/// Amount MSGHeroExceed passes to the gold check.
	/// </summary>
	private int grideCopperNum;	

	public UIButton transBtn;
	public HeroFragTransComponent heroFragTransComp;	

	public GameObject heroStarWnd;
	public GameObject heroSoulWnd;

	/// <summary>
	/// Passed back into GetIconByKey on each SetHeroSoul call and reparented under HeroPar.
	/// </summary>
	private GameObject heroSoulObj;


	void Start () {
	
		// Uses += so this handler is added to any listener already on the button, unlike the =
		// assignments elsewhere, which replace the existing handler.
		UIEventListener.Get(exceedBtn).onClick += MSGHeroExceed;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Starts the two effects only when neither is playing, so repeated refreshes don't restart an
	/// animation midway.
	/// </summary>
	private void playUIEff()
	{
		if( !eff1.isPlaying && !eff2.isPlaying )
		{
			eff1.PlayUIEff();
			eff2.PlayUIEff();
		}
	}

	/// <summary>
	/// Fills the collapsed view with base stats only and points all three closed skill buttons at
	/// MSGSkillDetailed; assigning with = replaces earlier handlers, so repeated calls don't stack
	/// them.
	/// </summary>
	private void  CloseUI(heroExceedData exceedData)
	{
		closeHpBase.text = string.Format("[b]{0}[-]", exceedData.hpBase);
		closePatkBase.text = string.Format("[b]{0}[-]", exceedData.patkBase);
		closeMatkBase.text = string.Format("[b]{0}[-]", exceedData.matkBase);
		closeMdefBase.text = string.Format("[b]{0}[-]", exceedData.mdefBase);
		closePdefBase.text = string.Format("[b]{0}[-]", exceedData.pdefBase);
		//关闭技能
		HeroGift heroGift = DBStore.instance.getHeroGift(exceedData.giftID);
		UIEventListener.Get(closeSkill1.gameObject).onClick = MSGSkillDetailed;
		UIEventListener.Get(closeSkill2.gameObject).onClick = MSGSkillDetailed;
		UIEventListener.Get(closeSkill3.gameObject).onClick = MSGSkillDetailed;
	}

	/// <summary>
	/// Stores the grade in gride for later skill lookups, then writes each base stat beside its
	/// added value using NGUI [b]...[-] bold markup.
	/// </summary>
	private void OpenUI(heroExceedData exceedData)
	{
		gride = exceedData.grade;
		grade.text = string.Format("[b]+{0}[-]", exceedData.grade);
		addGrade.text = string.Format("[b]+{0}[-]", exceedData.addGrade);
		hpBase.text = string.Format("[b]{0}[-]", exceedData.hpBase);
		addHpBase.text = string.Format("[b]{0}[-]", exceedData.addHpBase);
		patkBase.text = string.Format("[b]{0}[-]", exceedData.patkBase);
		addpatkBase.text = string.Format("[b]{0}[-]", exceedData.addPatkBase);
		pdefBase.text = string.Format("[b]{0}[-]", exceedData.pdefBase);
		addPdefBase.text = string.Format("[b]{0}[-]",exceedData.addPdefBase);
		matkBase.text = string.Format("[b]{0}[-]", exceedData.matkBase);
		addMatkBase.text = string.Format("[b]{0}[-]",exceedData.addMatkBase);
		mdefBase.text = string.Format("[b]{0}[-]", exceedData.mdefBase);
		addMdefBase.text = string.Format("[b]{0}[-]", exceedData.addMdefBase);
		astrictLv.text = exceedData.astrictLv;;

		//设置消耗铜钱
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;	
		HeroGift heroGift =DBStore.instance.getHeroGift(exceedData.giftID);
				
		GameObject copperNum = PublicFunction.GetComponentByLocalPath<Transform>(copper, "Num").gameObject;
	}

	//根据item的数量，确定其他item的位置
	void SetItemPos(int num)
	{
		switch(num)
		{
		case 1:
			exceedItem[0].transform.localPosition = new Vector3(-30, -88, 0);
			break;
		case 2:
			exceedItem[0].transform.localPosition = new Vector3(-85, -88, 0);
			exceedItem[1].transform.localPosition = new Vector3(25, -88, 0);
			break;
		case 3:
			exceedItem[0].transform.localPosition = new Vector3(-140, -88, 0);
			exceedItem[1].transform.localPosition = new Vector3(-30, -88, 0);
			exceedItem[2].transform.localPosition = new Vector3(80, -88, 0);
			break;
		}
	}

	//初始化界面
	public void SetHeroExceedInfo(heroExceedData exceedData ,bool refreshBl = false)
	{
		// The uid is stored on every call, whether or not a refresh is requested.
		uid = exceedData.uid;
		if (refreshBl)
		{
			// Effects only play when a refresh is requested and the panel is active.
			if(this.gameObject.activeSelf)
			{
				playUIEff();
			}
		}

	}
	//查看技能详情
	private void MSGSkillDetailed(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		int skillID = 0;
		// TryParse leaves skillID at 0 when the button name isn't numeric, so such a button asks
		// for skill 0.
		int.TryParse(go.name, out skillID);
		
		// gride comes from the last OpenUI call; before that it is 0.
		skillDetailed.ShowSkillGiftProp(skillID, gride);
	}
	//技能突破
	public void MSGHeroExceed(GameObject go)
	{
		// When satisfy is false the request is not sent. Only if PlayerInfoCheck returns true does
		// it pick a tip: the level tip when lvbl is false, otherwise the item tip when itembl is
		// false. Either way the method returns here.
		if (!satisfy)
		{
			Game.GetAudioManager().PlayUIAudio(1002);
			if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD,grideCopperNum,false))
			{
				if (!lvbl)
				{
					Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("BreakupUI000005"));
				}
				else if (!itembl)
				{
					Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("BreakupUI000006"));
				}
				return;
			}
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1005);

		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		// The only path that sends the break-up request.
		heroProxy.SendReqHeroBreakUp(uid);

	}
	//升星
	public void MSGHeroStar(GameObject go)
	{
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;


		// StarBl comes from the last SetHeroStar call, so that must be rerun after star, bag or
		// silver changes for this check to match what is displayed.
		if(StarBl)
		{
			Game.GetAudioManager().PlayUIAudio(700015);
			HeroProxy.SendReqHeroStarUp(uid);
		}
		else
		{
			// When star-up isn't allowed, a tip appears only if PlayerInfoCheck returns true for
			// starCopperNum; otherwise nothing further happens.
			if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD,starCopperNum,false))
			{
				Game.GetAudioManager().PlayUIAudio(700012);
				Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("HeroUI000085"));
				return;
			}
			
		}
	}


	/// <summary>
	/// Read by MSGHeroExceed to decide whether to send the break-up request; starts true.
	/// </summary>
	bool satisfy = true;
	




	//条件检测
	bool ExceedHero(int lv, int maxlv, List<IDCount> item, Dictionary<UInt32, PlayerBagProxy.PackItem> bagitem ,byte star ,int needStar, HeroGift heroGift)
	{
		bool bl = false;
		lvbl = false;
		itembl = true;
		starBl = false;
		copperBl = false;

		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;	

		//等级
		if (lv < maxlv)
		{
			lvbl = false;
		}
		else
		{
			lvbl = true;
		}

		if(star >= needStar)
		{
			starBl = true;
		}


		//道具
		foreach(var im in bagitem)
		{
			for(int i = 0; i < item.Count; i++ )
			{
				if(item[i].id == im.Value.clientInfo.ItemID)
				{
					if(item[i].count > im.Value.serverInfo.count)
					{
						itembl = false;
						break;
					}
					else
					{
						itembl = true;
					}
				}
			}
			if(itembl == false)
			{
				break;
			}
		}

		if (lvbl == false || itembl == false || starBl == false || copperBl == false)
		{
			bl = false;
		}
		else
		{
			bl = true;
		}

		return bl;

	}


	/// <summary>
	/// Condition flags written by ExceedHero; MSGHeroExceed reads lvbl and itembl to choose its
	/// tip.
	/// </summary>
	private bool lvbl;
	private bool itembl;
	private bool starBl;
	private bool copperBl;
	/// <summary>
	/// Item id of the star-up material, set when the material exists in the item table. It is not
	/// cleared when a later row has no material, so the previous id remains. MSGStarStock ignores
	/// 0.
	/// </summary>
	private int starTid;
	//检查升星条件
	private bool costBl;	
	/// <summary>
	/// Cached HeroStarUpgrade result; MSGHeroStar sends the request only when it is true.
	/// </summary>
	private bool StarBl;	


	/// <summary>
	/// Rebuilds the star section from the star row for the hero's current star. It first restores
	/// the button, then sets the cost, the material icon and progress, and the max-star or soul
	/// switch. Last it sets StarBl and the Shade marker.
	/// </summary>
	public void SetHeroStar(HeroBaseInfo info)
	{

		if (null != heroFragTransComp && heroFragTransComp.gameObject.activeSelf)
		{

		}
		if (null != transBtn)
		{
			UIEventListener.Get(transBtn.gameObject).onClick = delegate(GameObject go){ 
				if (null != heroFragTransComp)
				{
				}
				
				};
		}
		GameObject icon = null;
		bool btnBl = false;
		PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;	
		HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar((int)info.tid,(int)info.Star);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;	

		// The button is reset to full alpha with an enabled collider on every call; only the
		// max-star branches below dim it to 0.2 and disable the collider.
		SetStarUpBtnAlpha(1.0f, starUpBtn);
		UIEventListener.Get(starUpBtn).onClick = MSGHeroStar;
		// The + button opens the source tip for starTid.
		UIEventListener.Get(addStarUp).onClick = MSGStarStock;
		
		starUpBtn.GetComponent<BoxCollider>().enabled = true;
		
		
		GameObject copperNum1 = PublicFunction.GetComponentByLocalPath<Transform>(starCopper, "Num").gameObject;
		// A missing star row is treated as having no cost.
		if (heroStar != null && heroStar.Cost.Count > 0)
		{
			copperNum1.GetComponent<UILabel>().text = string.Format("[b]{0}", heroStar.Cost[0].count);
			starCopper.SetActive(true);
			starCopperNum = heroStar.Cost[0].count;
			// Red when silver is below the first cost entry, green otherwise, so an equal amount
			// counts as affordable.
			if (playerProxy.silver < heroStar.Cost[0].count)
			{
				copperNum1.GetComponent<UILabel>().color = Color.red;
			}
			else
			{
				copperNum1.GetComponent<UILabel>().color = new Color32(59, 218, 60, 255);
			}
		}
		else
		{
			copperNum1.GetComponent<UILabel>().text = string.Empty;
			starCopper.SetActive(false);
		}
		

		
		//检测星级条件
		if (heroStar != null)
		{
			
			//判断碎片是否存在
			if (heroStar.GiftItemClient.Count > 0)
			{

				// The material must exist in the item table; otherwise the progress shows 0/0 with
				// a full slider.
				if (DBStore.instance.getItem(heroStar.GiftItemClient[0].id) != null)
				{
					//显示icon
					starTid= heroStar.GiftItemClient[0].id;
					// Item type picks the icon kind and the bag dictionary for the count: type 4
					// uses HeroDebrisIcon and heroFragmentItems, any other type uses ItemIcon and
					// packItems.
					if (DBStore.instance.getItem(heroStar.GiftItemClient[0].id).ItemType != 4)
					{
						// Reuses a child named btnIcon as the target, so repeated calls refill one
						// icon. If none is found, the call below starts from a null icon and names
						// the result btnIcon so later calls find it.
						for (int i = 0; i < iconPar.transform.childCount; i++)
						{
							GameObject obj = iconPar.transform.GetChild(i).gameObject;
							if (obj.name == "btnIcon")
							{
								
								icon = Game.GetResourceManager().GetIconByKey(obj, heroStar.GiftItemClient[0].id, IconType.ItemIcon, 10, IconSize.Thick);
								btnBl = true;
								icon.GetComponent<BoxCollider>().enabled = false;
							}
						}
						
						if (btnBl == false)
						{
							icon = Game.GetResourceManager().GetIconByKey(icon, heroStar.GiftItemClient[0].id, IconType.ItemIcon, 10, IconSize.Thick);
							icon.GetComponent<BoxCollider>().enabled = false;
							icon.name = "btnIcon";
						}
						
						// Parented and reset so the icon sits at the slot centre at unit scale.
						icon.transform.parent = iconPar.transform;
						icon.transform.localPosition = Vector3.zero;
						icon.transform.localScale = Vector3.one;
						
						// A positive required count shows held/required; for example, 12 held of
						// 30 gives 12/30 and a slider value of 0.4.
						if (heroStar.GiftItemClient[0].count > 0)
						{
							if (playerBagProxy.packItems.ContainsKey((uint)heroStar.GiftItemClient[0].id))
							{
								starUpSlider.text = string.Format("[b]{0}/{1}", playerBagProxy.packItems[(uint)heroStar.GiftItemClient[0].id].serverInfo.count, heroStar.GiftItemClient[0].count);
								starSlider.value = (float)playerBagProxy.packItems[(uint)heroStar.GiftItemClient[0].id].serverInfo.count / (float)heroStar.GiftItemClient[0].count;
							}
							else
							{
								starUpSlider.text = string.Format("[b]{0}/{1}", 0, heroStar.GiftItemClient[0].count);
								// Integer 0 divided by the count is 0, so the slider is empty.
								starSlider.value = (float)(0 / heroStar.GiftItemClient[0].count);
							}
							
							heroStarWnd.SetActive(true);
							heroSoulWnd.SetActive(false);
						}
						else if(info.Star >= DBStore.instance.getHero((int)info.tid).MaxStar)
						{
							
							starUpSlider.text = Game.GetLanguageByKey("HeroUI000081");
							starSlider.value = 1.0f;
							
							//星级已满级
							SetStarUpBtnAlpha(0.2f, starUpBtn);
							starUpBtn.GetComponent<BoxCollider>().enabled = false;
							
							// Quality 3 heroes keep the star window at max star; others switch to
							// the soul window that SetHeroSoul fills.
							if(info.heroData.Quality == 3)
							{
								heroStarWnd.SetActive(true);
								heroSoulWnd.SetActive(false);
							}
							else
							{
								SetHeroSoul((int)info.tid);
								heroStarWnd.SetActive(false);
								heroSoulWnd.SetActive(true);
							}
						}
						else
						{
							// Required count 0 below MaxStar shows no text, a full slider, and
							// keeps the star window.
							starUpSlider.text = string.Format(string.Empty);
							starSlider.value = 1.0f;
							
							heroStarWnd.SetActive(true);
							heroSoulWnd.SetActive(false);
						}
					}
					else
					{
						// Same steps as the branch above, but the icon type and held count come
						// from the fragment items.
						for (int i = 0; i < iconPar.transform.childCount; i++)
						{
							GameObject obj = iconPar.transform.GetChild(i).gameObject;
							if (obj.name == "btnIcon")
							{
								
								icon = Game.GetResourceManager().GetIconByKey(obj, heroStar.GiftItemClient[0].id, IconType.HeroDebrisIcon, 10, IconSize.Thick);
								btnBl = true;
								icon.GetComponent<BoxCollider>().enabled = false;
							}
						}
						
						if (btnBl == false)
						{
							icon = Game.GetResourceManager().GetIconByKey(icon, heroStar.GiftItemClient[0].id, IconType.HeroDebrisIcon, 10, IconSize.Thick);
							icon.GetComponent<BoxCollider>().enabled = false;
							icon.name = "btnIcon";
						}
						
						icon.transform.parent = iconPar.transform;
						icon.transform.localPosition = Vector3.zero;
						icon.transform.localScale = Vector3.one;
						
						if (heroStar.GiftItemClient[0].count > 0)
						{
							if (playerBagProxy.heroFragmentItems.ContainsKey((uint)heroStar.GiftItemClient[0].id))
							{
								starUpSlider.text = string.Format("[b]{0}/{1}", playerBagProxy.heroFragmentItems[(uint)heroStar.GiftItemClient[0].id].serverInfo.count, heroStar.GiftItemClient[0].count);
								starSlider.value = (float)playerBagProxy.heroFragmentItems[(uint)heroStar.GiftItemClient[0].id].serverInfo.count / (float)heroStar.GiftItemClient[0].count;
							}
							else
							{
								starUpSlider.text = string.Format("[b]{0}/{1}", 0, heroStar.GiftItemClient[0].count);
								starSlider.value = (float)(0 / heroStar.GiftItemClient[0].count);
							}
							heroStarWnd.SetActive(true);
							heroSoulWnd.SetActive(false);
						}
						else if(info.Star >= DBStore.instance.getHero((int)info.tid).MaxStar)
						{
							
							starUpSlider.text = Game.GetLanguageByKey("HeroUI000081");
							starSlider.value = 1.0f;
							
							//星级已满级
							SetStarUpBtnAlpha(0.2f, starUpBtn);
							starUpBtn.GetComponent<BoxCollider>().enabled = false;
							if(info.heroData.Quality == 3 )
							{
								heroStarWnd.SetActive(true);
								heroSoulWnd.SetActive(false);
							}
							else
							{
								SetHeroSoul((int)info.tid);
								heroStarWnd.SetActive(false);
								heroSoulWnd.SetActive(true);
							}
						}
						else
						{
							heroStarWnd.SetActive(true);
							heroSoulWnd.SetActive(false);
							starUpSlider.text = string.Format(string.Empty);
							starSlider.value = 1.0f;
						}
					}
				}
				else
				{
					// The material id isn't in the item table: 0/0 with a full slider, and the
					// icon and windows stay as they were.
					starUpSlider.text = string.Format("[b]{0}/{1}", 0, 0);
					starSlider.value = 1.0f;
					
				}
			}
			else
			{
				// The row lists no material.
				starUpSlider.text = string.Format(string.Empty);
				starSlider.value = 1.0f;
			}
			
		}
		else
		{
			// There is no star row for this star: 0/0 with a full slider.
			starUpSlider.text = string.Format("[b]{0}/{1}", 0, 0);
			starSlider.value = 1.0f;
		}

		//检测strarUp按钮标记
		GameObject shade = PublicFunction.GetComponentByLocalPath<Transform>(starUpBtn, "Shade").gameObject;
		// StarBl decides both the Shade marker below and whether MSGHeroStar sends the request.
		StarBl = info.HeroStarUpgrade(info.Star, (int)info.tid,99);
		HeroStar heroStar1 = DBStore.instance.getHeroStarbyHeroIDAndStar((int)info.tid, (int)info.Star);
		// heroStar1 is the same row as heroStar above.
		if (heroStar1 != null && heroStar1.Cost.Count > 0)
		{
			costBl = playerProxy.silver < heroStar1.Cost[0].count ? false : true;
		}
		
		// The Shade child is shown only while star-up is available.
		if (StarBl)
		{
			shade.SetActive(true);
		}
		else
		{
			shade.SetActive(false);
		}
	}

	/// <summary>
	/// Shared by the star + button and the soul window's Add button; both open the source tip for
	/// starTid.
	/// </summary>
	void MSGStarStock(GameObject go)
	{
		if (starTid != 0)
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			ErrorCodeWnd.ShowItemGetTips(starTid);
		}
	}

	/// <summary>
	/// Sets alpha on each direct child widget of btn, leaving grandchildren untouched. Labels keep
	/// their outline only at full alpha, so 1.0 gives outlined text and 0.2 plain dimmed text.
	/// </summary>
	private void SetStarUpBtnAlpha(float value, GameObject btn)
	{
		for (int i = 0; i < btn.transform.childCount; i++)
		{
			GameObject obj = btn.transform.GetChild(i).gameObject;
			if (obj.GetComponent<UIWidget>() != null)
			{
				obj.GetComponent<UIWidget>().alpha = value;

				if (obj.GetComponent<UILabel>() != null)
				{
					if (value >= 1.0f)
					{
						obj.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
					}
					else
					{
						obj.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
					}
				}
			}
		}
	}

	//--------------------------------------------------处理图灵的灵魂
	private void SetHeroSoul(int heroID)
	{
		PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;	
		GameObject obj = PublicFunction.GetComponentByLocalPath<Transform>(heroSoulWnd, "HeroPar").gameObject;
		UILabel num = PublicFunction.GetComponentByLocalPath<UILabel>(heroSoulWnd, "Num");
		if (DBStore.instance.getHero(heroID).HeroType == 1)
		{
			// int.Parse throws if that role base value isn't numeric.
			heroSoulObj = Game.GetResourceManager().GetIconByKey(heroSoulObj, int.Parse(DBStore.instance.getRoleBase(193).Value), IconType.HeroDebrisIcon, 10, IconSize.Thick);
			if (playerBagProxy.packItems.ContainsKey((uint)(int.Parse(DBStore.instance.getRoleBase(193).Value))))
			{
				num.text = Game.GetLanguageByKey("GuildDonateUI0005") + playerBagProxy.GetItemCountByID(int.Parse(DBStore.instance.getRoleBase(193).Value));
			}
			else
			{
				num.text = Game.GetLanguageByKey("GuildDonateUI0005") + 0;
			}
		}
		else
		{
			heroSoulObj = Game.GetResourceManager().GetIconByKey(heroSoulObj, DBStore.instance.getHero(heroID).Frag, IconType.HeroDebrisIcon, 10, IconSize.Thick);
			if (playerBagProxy.heroFragmentItems.ContainsKey((uint)(DBStore.instance.getHero(heroID).Frag)))
			{
				num.text = Game.GetLanguageByKey("GuildDonateUI0005") + playerBagProxy.heroFragmentItems[(uint)(DBStore.instance.getHero(heroID).Frag)].serverInfo.count;
			}
			else
			{
				num.text = Game.GetLanguageByKey("GuildDonateUI0005") + 0;
			}
		}
		heroSoulObj.transform.parent = obj.transform;
		heroSoulObj.transform.localPosition = Vector3.zero;
		// The soul icon is scaled to 0.9, unlike the star icon's 1.0.
		heroSoulObj.transform.localScale = Vector3.one * 0.9f;
		
		
		
		GameObject addSoul = PublicFunction.GetComponentByLocalPath<Transform>(heroSoulWnd, "Add").gameObject;
		GameObject soulBtn = PublicFunction.GetComponentByLocalPath<Transform>(heroSoulWnd, "HeroSoulBtn").gameObject;
		
		UIEventListener.Get(addSoul).onClick = MSGStarStock;
		UIEventListener.Get(soulBtn).onClick = delegate(GameObject go){
			// Reaches the scene window exactly three parents up and switches it to the Soul tab; a
			// change in hierarchy depth makes GetComponent return null here.
			transform.parent.parent.parent.GetComponent<HeroSceneWndComponent>().SelectType(HeroSceneWndComponent.HeroType.Soul, false);
			};
		
	}
}
