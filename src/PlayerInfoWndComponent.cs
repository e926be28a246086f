/*
 * Runs a player-info popup with three tabs (personal info, settings, FAQ), the role-info panel it
 * hosts, and a redeem-code dialog. PlayerInfoWndComponent switches which sub-window is visible and
 * which tab button looks selected. ShowDefaultPlayerInfo first caches the button child objects,
 * then selects the info tab and has RoleInfoWndComponent.ReFresh fill labels from a PlayerBaseInfo
 * and config tables. Button clicks play a UI sound, then switch tabs, send requests through
 * proxies taken from the Facade, or open other windows through the UI manager. Closing the popup
 * also sets the scene NPC's model from the player's portrait ID.
 */
using System;
using System.Linq;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

/// <summary>
/// Public fields are set in the inspector; the private child objects and labels stay null until
/// FindAllChild runs.
/// </summary>
public class PlayerInfoWndComponent : MonoBehaviour 
{
	//按钮
	public UIButton playerInfoBtn;
	public UIButton systemSettingBtn;
	public UIButton FAQBtn;
	public UIButton closeBtn;
	
	public RoleInfoWndComponent roleInfocomp;
	
	//窗体
	public GameObject spaceClose;
	public GameObject personalInfoWnd;
	public GameObject setWnd;
	public GameObject FAQWnd;
	
	//当前选中的按钮上的图片
	private GameObject playerInfoBtnSelObj;
	private GameObject playerInfoBtnObj;
	
	private GameObject settingBtnSelObj;
	private GameObject settingBtnObj;
	
	private GameObject FAQBtnSelObj;
	private GameObject FAQBtnObj;
	
	//label
	private UILabel playerInfoLabel;
	private UILabel settingLabel;
	private UILabel FAQBLabel;
	
	//防止滑动到一个半的时候 同时点击两个按钮
	public bool oneBtnOver = true;//false 表示天上的按钮没有复位
	
	void Start()
	{
		addListenner();
		// Only the button is hidden; addListenner has already attached its click handler, so
		// showing the button again makes the FAQ tab reachable.
		FAQBtn.gameObject.SetActive(false);
		
	}
	
	/// <summary>
	/// Uses += so each call adds another handler; Start calls it once per component lifetime.
	/// </summary>
	void addListenner()
	{
		//closeBtn
		UIEventListener.Get(closeBtn.gameObject).onClick += OnclickCloseBtn;
		// Clicking the empty area around the popup closes it the same way as the close button.
		UIEventListener.Get(spaceClose).onClick += OnclickCloseBtn;
		
		//systemSettingBtn 
		UIEventListener.Get(systemSettingBtn.gameObject).onClick += OnclickSystemSettingBtn;
		
		//FAQBtn
		UIEventListener.Get(FAQBtn.gameObject).onClick += OnclickFAQBtn;
		
		//playerInfoBtn
		UIEventListener.Get(playerInfoBtn.gameObject).onClick += OnclickPlayerInfoBtn;
	}
	
	/// <summary>
	/// 找出所以的控制对象
	/// </summary>
	void FindAllChild()
	{
		// FindChild returns null for a missing child, so a button without SelectedBackground,
		// Background or Label children throws here.
		playerInfoBtnSelObj = playerInfoBtn.gameObject.transform.FindChild("SelectedBackground").gameObject;
		playerInfoBtnObj = playerInfoBtn.gameObject.transform.FindChild("Background").gameObject;
		
		settingBtnSelObj = systemSettingBtn.gameObject.transform.FindChild("SelectedBackground").gameObject;
		settingBtnObj = systemSettingBtn.gameObject.transform.FindChild("Background").gameObject;
		
		FAQBtnSelObj = FAQBtn.gameObject.transform.FindChild("SelectedBackground").gameObject;
		FAQBtnObj = FAQBtn.gameObject.transform.FindChild("Background").gameObject;
		
		playerInfoLabel = playerInfoBtn.gameObject.transform.FindChild("Label").GetComponent<UILabel>();
		settingLabel = systemSettingBtn.gameObject.transform.FindChild("Label").GetComponent<UILabel>();
		FAQBLabel = FAQBtn.gameObject.transform.FindChild("Label").GetComponent<UILabel>();
		

		
	}
	
	/// <summary>
	/// 开启个人信息界面
	/// </summary>
	void SelectedplayerInfoBtnShow()
	{
		// Leaves exactly one sub-window and one tab active. The selected tab shows
		// SelectedBackground and gets label colour (0.96, 0.75, 0.44); the other two show
		// Background with (0.29, 0.16, 0.07). The two sibling methods repeat this pattern, so a
		// new tab has to be added to all three.
		personalInfoWnd.SetActive(true);
		setWnd.SetActive(false);
		FAQWnd.SetActive(false);
		
		playerInfoBtnSelObj.SetActive(true);
		playerInfoBtnObj.SetActive(false);
		playerInfoLabel.color = new Color(0.96f, 0.75f, 0.44f);
		
		settingBtnSelObj.SetActive(false);
		settingBtnObj.SetActive(true);
		settingLabel.color = new Color(0.29f, 0.16f, 0.07f);
		
		FAQBtnSelObj.SetActive(false);
		FAQBtnObj.SetActive(true);
		FAQBLabel.color = new Color(0.29f, 0.16f, 0.07f);
	}
	
	/// <summary>
	/// 开启系统设置界面
	/// </summary>
	void SelectedSettingBtnShow()
	{
		// Same switch as SelectedplayerInfoBtnShow, with the settings tab selected.
		personalInfoWnd.SetActive(false);
		setWnd.SetActive(true);
		FAQWnd.SetActive(false);
		
		playerInfoBtnSelObj.SetActive(false);
		playerInfoBtnObj.SetActive(true);
		playerInfoLabel.color = new Color(0.29f, 0.16f, 0.07f);
		
		settingBtnSelObj.SetActive(true);
		settingBtnObj.SetActive(false);
		settingLabel.color = new Color(0.96f, 0.75f, 0.44f);
		
		FAQBtnSelObj.SetActive(false);
		FAQBtnObj.SetActive(true);
		FAQBLabel.color = new Color(0.29f, 0.16f, 0.07f);
	}
	
	/// <summary>
	/// 开启FAQ界面
	/// </summary>
	void SelectedFAQBtnShow()
	{
		// Same switch again, with the FAQ tab selected.
		personalInfoWnd.SetActive(false);
		setWnd.SetActive(false);
		FAQWnd.SetActive(true);
		
		playerInfoBtnSelObj.SetActive(false);
		playerInfoBtnObj.SetActive(true);
		playerInfoLabel.color = new Color(0.29f, 0.16f, 0.07f);
		
		settingBtnSelObj.SetActive(false);
		settingBtnObj.SetActive(true);
		settingLabel.color = new Color(0.29f, 0.16f, 0.07f);
		
		FAQBtnSelObj.SetActive(true);
		FAQBtnObj.SetActive(false);
		FAQBLabel.color = new Color(0.96f, 0.75f, 0.44f);
		
	}
	
	/// <summary>
	/// 显示个人信息
	/// </summary>
	public void ShowDefaultPlayerInfo(PlayerBaseInfo info)
	{
		// Has to run before any tab click is handled, because the Selected*Show methods use the
		// child references it caches, and this is the only place it is called.
		FindAllChild();
		SelectedplayerInfoBtnShow();
		roleInfocomp.ReFresh(info);
		
	}

	/// <summary>
	/// 点击个人信息按钮
	/// </summary>
	void OnclickPlayerInfoBtn(GameObject obj)
	{
        Game.GetAudioManager().PlayUIAudio(1001, 0f);

		SelectedplayerInfoBtnShow();
		// Leaving for the info tab lets AudioSetWndComponent do its close handling; this runs even
		// when settings was not the open tab.
		setWnd.GetComponent<AudioSetWndComponent>().OnClose();

	}

	/// <summary>
	/// 点击FAQ按钮
	/// </summary>
	void OnclickFAQBtn(GameObject obj)
	{
        Game.GetAudioManager().PlayUIAudio(1001, 0f);

		SelectedFAQBtnShow();
		// init runs on every FAQ click, after the FAQ window has been activated above.
		FAQWnd.GetComponent<FAQWndComponent>().init();
		setWnd.GetComponent<AudioSetWndComponent>().OnClose();
	}

	/// <summary>
	/// 点击 系统设置按钮
	/// </summary>
	void OnclickSystemSettingBtn(GameObject go)
	{
        Game.GetAudioManager().PlayUIAudio(1001, 0f);

		// Requests the push list before showing settings; AudioSetWndComponent.OnClose is not
		// called here because settings is the tab being opened.
		PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		proxy.SendReqPushList();
		SelectedSettingBtnShow();
	}
		
	
	/// <summary>
	/// 关闭按钮
	/// </summary>
	void OnclickCloseBtn(GameObject obj)
	{
        Game.GetAudioManager().PlayUIAudio(700007, 0f);

        // The window is closed first; settings cleanup and the scene model update follow.
        Game.GetUIManager().CloseWnd(PlayerInfoWnd.NAME, false);
		
		setWnd.GetComponent<AudioSetWndComponent>().OnClose();

		PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

		// When CameraWay.pCameraWay is null, only a warning is logged and the NPC is left
		// unchanged.
		CameraWay curCamera = CameraWay.pCameraWay;
		if (curCamera != null) 
		{
			// playerPicID is looked up as a role avatar first, then as a hero; either way the
			// NPC's parent object is re-activated and its model set to that entry's Model. An ID
			// present in both tables uses the RoleAvatar model.
			if (DBStore.instance.RoleAvatarDic().ContainsKey((int)proxy.playerBaseInfo.playerPicID))
			{
				AgentLocomotion r = curCamera.NPC.GetComponent<AgentLocomotion>();
				r.transform.parent.gameObject.SetActive(true);

				r.ChangeTransfiguration(DBStore.instance.RoleAvatarDic()[(int)proxy.playerBaseInfo.playerPicID].Model);
			}
			else if (DBStore.instance.HeroDic().ContainsKey((int)proxy.playerBaseInfo.playerPicID))
			{
				AgentLocomotion r = curCamera.NPC.GetComponent<AgentLocomotion>();
				r.transform.parent.gameObject.SetActive(true);

				r.ChangeTransfiguration(DBStore.instance.HeroDic()[(int)proxy.playerBaseInfo.playerPicID].Model);
			}
			else 
			{
				// Reached when the ID is in neither table; the NPC stays as it is.
				Debug.LogWarning("HeroDic is not have" + proxy.playerBaseInfo.playerPicID);
			}
		}
		else
		{
			Debug.LogWarning("not find scene ");
		}

	}

    public void ShowExpShop()
    {
        roleInfocomp.expShopBtn.SetActive(true);
        // Uses = rather than +=, so repeated calls leave a single click handler on the button.
        UIEventListener.Get(roleInfocomp.expShopBtn).onClick = OnClickExpShop;
    }

    private void OnClickExpShop(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        Game.GetUIManager().OpenWnd(ExpChangeWnd.NAME);
    }



}

/// <summary>
/// Dialog that checks a typed redeem code and sends it through PlayerProxy.ReqActCode.
/// </summary>
public class RedeemCodeWndComponent : MonoBehaviour
{
	public UIInput code;
	public UIButton cancleBtn;
	public UIButton sureBtn;
	
	private PlayerProxy proxy;
	
	void Start()
	{
		UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSureBtn;
		UIEventListener.Get(cancleBtn.gameObject).onClick = OnClickCancleBtn;
		proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// Requests an ASCII-capable on-screen keyboard.
		code.keyboardType = UIInput.KeyboardType.ASCIICapable;
	}
	
	private void OnClickSureBtn(GameObject obj)
	{
		// An empty value or the text for key RoleInform0008 only plays the error sound. Example:
		// "ABC 123" contains a space and shows the RoleInformCode0007 tip; "ABC123" is sent and
		// the dialog hides.
		if (!string.IsNullOrEmpty(code.value) && code.value != Game.GetLanguageByKey("RoleInform0008"))
		{
			if (code.value.Contains(" "))
			{
                Game.GetAudioManager().PlayUIAudio(1002, 0f);

				Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("RoleInformCode0007"));
			}
			else
			{
                Game.GetAudioManager().PlayUIAudio(1001, 0f);

                proxy.ReqActCode(code.value);
				// The sent code stays in the field; only Cancel clears it.
				this.gameObject.SetActive(false);
			}
		}
		else
		{
            Game.GetAudioManager().PlayUIAudio(1002, 0f);
		}
	}
	
	private void OnClickCancleBtn(GameObject obj)
	{
        Game.GetAudioManager().PlayUIAudio(1001, 0f);

        code.value = string.Empty;
		this.gameObject.SetActive(false);
	}
}

/// <summary>
/// Fills the personal-info tab from a PlayerBaseInfo and local config, and routes its buttons to
/// other windows or requests.
/// </summary>
public class RoleInfoWndComponent : MonoBehaviour
{
	public UILabel id ;
	public UILabel level ;
	public UILabel name ;
	public UILabel heroTotolCount;
	public UILabel heroUpLimit;
	public UILabel vip;
	public UISprite camp;
	public UILabel leagueName;
    public UISprite icon;
	
	public UISlider levelSlider;//exp条
	
	public GameObject vipBtn;
	public GameObject changeNameBtn;
	public UIButton redeemCodeBtn;
    public UIButton backLoginBtn;
    public GameObject expShopBtn;
    public GameObject expTip;
	
	public GameObject redeemCodeWnd;//cdk 输入框
	public GameObject changeIconWnd;//换图标 窗口
	public GameObject tipsWnd;//百宝袋 大本等 通用返回提示窗口 包含 
	public GameObject iconGreenDot;//頭像是否有綠色NEW提示
	public GameObject shareBtn;
	
	/// <summary>
	/// Set by ReFresh and used for the rename level check.
	/// </summary>
	private PlayerBaseInfo playerBaseInfo;
	
	//更改玩家名字 等级限制
	private int name_levelLimit;
	

	
	void Start()
	{
		// The portrait sprite itself acts as the change-icon button.
		UIEventListener.Get(icon.gameObject).onClick = OnclickChangeIconBtn;
		UIEventListener.Get(backLoginBtn.gameObject).onClick = OnClickBackLoginBtn;
		UIEventListener.Get(vipBtn).onClick = OnClickVipBtn;
		
		// The share click is wired only when shareBtn is assigned.
		if (shareBtn!=null)
		{
			UIEventListener.Get(shareBtn).onClick = OnClickShareBtn;
		}
	}
	
	/// <summary>
	/// 仅处理vip按钮上的提示
	/// 这里采用更新，是没必要的
	/// 每次更新开销很大
	/// 如果采用 notification观察，经查询资料显示
	/// 在update里每帧区分是否出现了需要改变的事件，
	/// 开销比notifi小的多
	/// </summary>
	private void Update()
	{
		// Only hides the VIP badge once the gift flag is cleared; showing it happens in ReFresh.
		// While the flag is set the child lookup is skipped.
		if(!VIPProxy.VipGiftHaveSign)
		{
			var obj = this.vipBtn.transform.FindChild("Sprite").gameObject;
			if(obj.activeSelf)
			{
				obj.SetActive(VIPProxy.VipGiftHaveSign);
			}
		}
	}
	
	public void ReFresh(PlayerBaseInfo info)
	{
		// The share button starts hidden and is shown only when the share proxy holds share info
		// with shareOpen non-zero.
		shareBtn.SetActive(false);
		FBShareProxy proxy = Facade.Instance.RetrieveProxy(FBShareProxy.NAME) as FBShareProxy;
		if (proxy.ackShareInfo != null && proxy.ackShareInfo.shareOpen != 0)
		{
			shareBtn.SetActive(true);
		}
			
		HandelIconBtn();

		levelSlider.showFGValue = 0.006f;
		playerBaseInfo = info;
		// [b] is NGUI bold markup, used on every label value here.
		id.text = string.Format("[b]{0}", info.userID);
		level.text = string.Format("[b]{0}", info.level);
		name.text = string.Format("[b]{0}",info.name);
		// When isOrgimalName is set, the shown name becomes the text for LoginUI0019.
		if(info.isOrgimalName)
		{
			name.text = Game.GetLanguageByKey("LoginUI0019");
		}
		
		HeroProxy herorProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		// Example: 12 entries in HeroDataDic and 3 in DRecruitHeroDic display as "12/15".
		int total = herorProxy.HeroDataDic.Count + herorProxy.DRecruitHeroDic.Count;
		heroTotolCount.text = string.Format("[b]{0}/{1}",herorProxy.HeroDataDic.Count,total.ToString());
		ShowCampPicture(info.campID);
		// heroUpLimit displays the player's level.
		heroUpLimit.text = string.Format("[b]{0}",info.level);
		vip.text = string.Format("[b]VIP {0}",info.vipLevel);
	
		// Ratio of current to max level experience; 450 of 1000 gives 0.45 and the label
		// "450/1000".
		levelSlider.value = (float)info.curLevelExp/(float)info.curLevelExpMax;
		levelSlider.gameObject.GetComponentInChildren<UILabel>().text = string.Format("[b]{0}/{1}", info.curLevelExp, info.curLevelExpMax);
        //头像

        if (icon != null)
        {
            // Same lookup order as the close handler: role avatar first, otherwise the hero table.
            // A missing record or atlas leaves the sprite as it was.
            if (DBStore.instance.RoleAvatarDic().ContainsKey((int)info.playerPicID))
            {
                RoleAvatar r = DBStore.instance.getRoleAvatar((int)info.playerPicID);
                if (r != null)
                {
                    UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(r.Icon);
                    if (atlas != null)
                    {
                        icon.atlas = atlas;
                        icon.spriteName = r.Icon;
                    }
                }
            }
            else
            {
                Hero hero = DBStore.instance.getHero((int)info.playerPicID);
                if (hero != null)
                {
                    UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(hero.Icon);
                    if (atlas != null)
                    {
                        icon.atlas = atlas;
                        icon.spriteName = hero.Icon;
                    }
                }
            }
        }


		// Config row 7 holds the rename level limit as text; if TryParse fails, name_levelLimit
		// becomes 0 and every level passes the check.
		RoleNameBase nameBase = DBStore.instance.getRoleNameBase(7);
		int.TryParse(nameBase.Value, out name_levelLimit);

		if (playerBaseInfo.level >= name_levelLimit)
		{
			// Below the limit no handler is set here and the button sprite is drawn at half alpha.
			UIEventListener.Get(changeNameBtn).onClick = OnclickChangeNameBtn;
		}
		else
		{
            changeNameBtn.GetComponentInChildren<UISprite>().alpha = 0.5f;
		}
		
		ShowLeaguePicture(info.leagueID);
		if(VIPProxy.IsOpenCDKey)
		{
			// The redeem button is shown and wired only while VIPProxy.IsOpenCDKey is set.
			redeemCodeBtn.gameObject.SetActive(true);
			UIEventListener.Get(redeemCodeBtn.gameObject).onClick = OnclickRedeemCodeBtn;
		}
		else
		{
			redeemCodeBtn.gameObject.SetActive(false);
		}
		
		// Sets the VIP badge to the current gift flag; Update hides it once the flag clears.
		GameObject sprite = this.vipBtn.transform.FindChild("Sprite").gameObject;
		sprite.SetActive(VIPProxy.VipGiftHaveSign);
	}
	
	/// <summary>
	/// 处理绿色点提示
	/// </summary>
	public void HandelIconBtn()
	{
		// Mirrors the static MainSceneWnd.IsShowGreenDot flag onto the portrait.
		iconGreenDot.SetActive(MainSceneWnd.IsShowGreenDot);
	}	
	
	/// <summary>
	/// 显示联盟名字
	/// </summary>
	private void ShowLeaguePicture( int leagueID)
	{
		// leagueID 0 shows the text for IngameUI0024 with the bg child instead of the flag sprite.
		if(leagueID == 0)
		{
			leagueName.text = Game.GetLanguageByKey("IngameUI0024");
			leagueName.transform.FindChild("Sprite").gameObject.SetActive(false);
			leagueName.transform.FindChild("bg").gameObject.SetActive(true);
		}
		else
		{
			leagueName.transform.FindChild("Sprite").gameObject.SetActive(true);
			leagueName.transform.FindChild("bg").gameObject.SetActive(false);
			
			// The name comes from the guild proxy's lobbyGuildInfo, not from leagueID; without the
			// proxy the label keeps its previous text.
			GuildProxy proxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
			if (proxy != null)
			{
				ShowleagueName(proxy.lobbyGuildInfo);
			}
		}
		
	}
	
	/// <summary> 
	///  通过阵营Id 设置阵营图片
	/// </summary>
	void ShowCampPicture(int campID)
	{
		// IDs 1 to 4 each pick a flag sprite; any other ID, such as 0, hides the camp sprite.
		switch(campID)
		{
			case 1://龙
				camp.gameObject.SetActive(true);
                camp.spriteName = "SG_UI_BCAMP_Flag_wei";
			break;
			
			case 2://虎
				camp.gameObject.SetActive(true);
                camp.spriteName = "SG_UI_BCAMP_Flag_shu";
			break;
			
			case 3://雀
				camp.gameObject.SetActive(true);
                camp.spriteName = "SG_UI_BCAMP_Flag_wu";
			break;
			
			case 4://王座  群
				camp.gameObject.SetActive(true);
                camp.spriteName = "SG_UI_BCAMP_Flag_qun";
			break;
			default:
				camp.gameObject.SetActive(false);
			break;
		}
	}
	
	/// <summary>
	/// 显示联盟名字
	/// </summary>
	public void ShowleagueName(GuildLobbyData info)
	{	
		// A null info, a null serverInfo or a server id of 0 leaves the label and flag unchanged.
		if (info != null)
		{
			if (info.serverInfo != null)
			{
				if (info.serverInfo.id != 0)
				{
					leagueName.text = string.Format("[b]{0}", info.serverInfo.name);
					ShowIconSprite(info.serverInfo.leagueFlag.shape);
				}
			}
		}
	}
	
	/// <summary>
	/// 显示 icon 配置表的icon 根据联盟创建 返回 官软 配置表时候存储的联盟图片
	/// </summary>
	private void ShowIconSprite(int index)
	{
		// Flag shapes count from 0 while sprite names count from 1, zero-padded to three digits:
		// shape 0 gives Flag001, shape 11 gives Flag012.
		UISprite icon = leagueName.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>();
		//如果是 data_high table.txt  icon 传递值从1开始
		icon.spriteName = string.Format("Flag{0:000}",index+1);
	}

	
	/// <summary>
	/// 显示换图标窗口
	/// </summary>
	public void ShowChangeIconWnd()
	{
		// Activates the window before asking its component to build the list.
		changeIconWnd.SetActive(true);
		changeIconWnd.GetComponent<ChangeIconWndComponent>().ShowIconList(true);
	}
	
	/// <summary>
	/// 改名字
	/// </summary>
	private void OnclickChangeNameBtn(GameObject obj)
	{
        Game.GetAudioManager().PlayUIAudio(1001, 0f);

        Game.GetUIManager().OpenWnd(ChangeNameWnd.NAME,true,false,false);
	}
	
	/// <summary>
	/// CDK
	/// </summary>
	private void OnclickRedeemCodeBtn(GameObject obj)
	{
        Game.GetAudioManager().PlayUIAudio(1001, 0f);

        redeemCodeWnd.SetActive(true);
		// The dialog's own behaviour (on it in the prefab) takes the typed code.
		redeemCodeWnd.GetComponent<RedeemCodeWndComponent>();
	}
	
	/// <summary>
	/// 显示换头像窗口
	/// </summary>
	private void OnclickChangeIconBtn(GameObject obj)
	{
        Game.GetAudioManager().PlayUIAudio(1001, 0f);

		//发送请求
		HeroProxy.SendReqFashionIcon();
		
		// Clears the green NEW dot once: turns off the static flag, persists it through the
		// MainSceneWnd mediator and hides the dot here. This handler does not open changeIconWnd;
		// ShowChangeIconWnd does that.
		if (MainSceneWnd.IsShowGreenDot)
		{
			MainSceneWnd.IsShowGreenDot = false;
			MainSceneWnd mediator = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
			mediator.saveLocalData();
			HandelIconBtn();
			
		}
	}
	
	
	/// <summary>
	///  返回登陆界面
	/// </summary>
	private void OnClickBackLoginBtn(GameObject obj)
	{
        Game.GetAudioManager().PlayUIAudio(1001, 0f);

        // HandleTwoSure runs only if the player confirms this dialog.
        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("IngameUI0037"),HandleTwoSure);
	}
	
	/// <summary>
	/// 显示Vip信息
	/// </summary>
	private void OnClickVipBtn(GameObject obj)
	{
        Game.GetAudioManager().PlayUIAudio(1001, 0f);

		//避免FindMe
		VIPProxy.mPanelRechargeSign = false;
        Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME);
	}
	
	/// <summary>
	/// 打开分享窗口
	/// </summary>
	private void OnClickShareBtn(GameObject go)
	{
        Game.GetAudioManager().PlayUIAudio(1001, 0f);

		Game.GetUIManager().OpenWnd(FBShareWnd.NAME, true, false);
	}
	
	/// <summary>
	/// confirmBtn
	/// </summary>
	private void HandleTwoSure()
	{
		// Clears recruit state, asks the game server proxy to return to the lobby, then resets
		// static UI flags so the activity window, main-city load and the recruit, talent-card and
		// magic-box windows with their dots behave as on a fresh entry.
		HeroRecruitProxy.haveActiveRecruitInfo = false;
		
		GameServerProxy gamProxy = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
		gamProxy.BackToLobby();

		//全局变量。重新进入游戏 打开活动
		MainSceneWnd.IsOpenAct = true;

		//重新加载主城
		MajorCityClick.isRunOnce = true;

		//重置生活日常
        HeroRecruitWnd.IsHaveOpenHeroRecruit = false;
        HeroRecruitWnd.IsShowDot = false;
        TalentChooseCardWnd.IsHaveOpenTalentChooseCard = false;
        TalentChooseCardWnd.IsShowDot = false;
        MagicalBoxWnd.IsHaveOpenMagicalBox = false;
        MagicalBoxWnd.IsShowDot = false;
	}
}
