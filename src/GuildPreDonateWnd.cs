/*
 * Shows the guild donation window for coin and gold, filling its labels from the guild-level,
 * guild-member and VIP tables and from the player's and guild's current data. SetDonateData must
 * run first: it stores the per-donation costs and remaining counts that the click handlers read,
 * wires both donate buttons and activates the window. A donate click checks the remaining count
 * and the player's balance, disables both buttons, sends the donate request and records that
 * donation's rewards so that ShowReward can display them. Closing hides this window and shows the
 * lobby's main window again.
 */
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;

public class GuildPreDonateWnd : MonoBehaviour {

	public UILabel possessMoney;
	public UILabel consumeMoney;
	public UILabel possessGold;
	public UILabel consumeGold;
	public UILabel corpsMoneyMoney;
	public UILabel corpsMoneyGold;
	public UILabel coropExpMoney;
	public UILabel coropExpGold;
	public UILabel myExploitMoney;
	public UILabel myExploitGold;
	public GameObject moneyDonateBtn;
	public UILabel moneyDonateBtnSum;
	public GameObject goldDonateBtn;
	public UILabel goldDonateBtnSum;
	public UILabel possessExploit;
	public GameObject close;
	public UILabel exploit;
	public UILabel corpsMoney;
	public UILabel corpsEXP;
	public GameObject rewardTip;
	public NewGuildPreLobbyComponent mainWndComp;


	/// <summary>
	/// Remaining gold and coin donations, set in SetDonateData; a click with zero left sends an
	/// error notice instead of a request.
	/// </summary>
	private int goldsum;
	private int moneysum;

	/// <summary>
	/// Cost of one donation, taken from the guild-level row and used for the balance check on
	/// click.
	/// </summary>
	private int goldCount;
	private int moneyCount;

	/// <summary>
	/// Rewards of the most recently clicked donation type, filled by the click handlers and read by
	/// InitReward, which shows only exploit and EXP.
	/// </summary>
	private int exploitNum;
	private int corpsMoneyNum;
	private int corpsEXPNum;

	/// <summary>
	/// Guild level kept so the click handlers can look up the same level row again.
	/// </summary>
	private int mGuildLv;

	// Use this for initialization
	void Start () {
		UIEventListener.Get(close).onClick = MSGClose;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetDonateData(int myOffice, int guildLv ,int corpsMoney)
	{
		mGuildLv = guildLv;
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		GuildLv _guildLvDB = DBStore.instance.getGuildLv(guildLv);
		GuildMember _guildMemberDB = DBStore.instance.getGuildMember(myOffice);
		VipCount _vipCount = DBStore.instance.getVipCount(playerProxy.vipLevel);
		GuildProxy _guildPro = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		VIPProxy _vipPro = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
		// This VIP-based number is added to the gold cap only; the coin cap has no VIP part.
		int _vipNum = _vipPro.GetFunctionNumByVIPLv(VipBase.EnumKeys.TENDONATE);
		
		goldCount = _guildLvDB.DonateGoldCost;	//每次消耗			
		moneyCount = _guildLvDB.DonateCoinCost;	//每次消耗			
		
		// Remaining equals the cap minus donations already made. For example, a member cap of 3, a
		// VIP bonus of 2 and 1 donation made gives goldsum 4, shown as "4/5".
		goldsum = _guildMemberDB.GuildDonateGoldNum + _vipNum - (int)_guildPro.mainGuildInfo.donateGoldNum;  /// 捐献总数
		moneysum = _guildMemberDB.GuildDonateCoinNum - (int)_guildPro.mainGuildInfo.donateCoinNum;    //捐献总数
		// 当前积分
		PlayerProxy _playerInfoPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		possessExploit.text = string.Format("[b]{0}[-]",_playerInfoPro.gong);

		// The sum argument is the cap, which becomes the denominator of the "remaining/cap" label.
		SetDonateMoney(_guildLvDB, _guildMemberDB.GuildDonateCoinNum, _playerInfoPro.silver);
		SetDonateGold(_guildLvDB, _guildMemberDB.GuildDonateGoldNum+_vipNum, _playerInfoPro.diamond);

		gameObject.SetActive(true);
	}
	public void ShowReward()
	{
		InitReward();
	}

	private void InitReward()
	{
		
		// Each call makes a new copy of the rewardTip template under this window, 100 units below
		// its centre, so repeated donations produce separate tips.
		GameObject temobj = Instantiate(rewardTip.gameObject) as GameObject;
		temobj.transform.parent = transform;
		temobj.transform.localScale = Vector3.one;
		temobj.transform.localPosition = new Vector3(0,-100,0);
		// The copy's labels are found by child path; corpsMoneyNum is not shown in the tip.
		UILabel _exploit = PublicFunction.GetComponentByLocalPath<UILabel>(temobj,"Exploit");
		UILabel _corpsEXP = PublicFunction.GetComponentByLocalPath<UILabel>(temobj,"CorpsEXP");
		_exploit.text = string.Format("[b]{0} +{1}",Game.GetLanguageByKey("GuildAllowUI0008"),exploitNum);
		_corpsEXP.text = string.Format("[b]{0} +{1}",Game.GetLanguageByKey("GuildAllowUI0010"),corpsEXPNum);
		temobj.gameObject.SetActive(true);
		temobj.GetComponent<DestroyUIEff>().DestroyEff();
	}

	private void CloseRewardTip()
	{
		rewardTip.gameObject.SetActive(false);
	}

	private void SetCorpsMoney(int value)
	{}

	private void SetMyExploit(int value)
	{}

	private void SetDonateMoney(GuildLv guild,int sum, int money)
	{
		possessMoney.text = string.Format("[b]{0}[-]",money);
		consumeMoney.text = string.Format("[b]{0}[-]",guild.DonateCoinCost);
		coropExpMoney.text = string.Format("[b]+{0}[-]",guild.DonateCoinGuildExp);
		corpsMoneyMoney.text = string.Format("[b]+{0}[-]",guild.DonateCoinFund);
		myExploitMoney.text = string.Format("[b]+{0}[-]",guild.DonateCoinExploit);
		moneyDonateBtnSum.text = string.Format("[b]{0}/{1}[-]",moneysum,sum);


		// The remaining-count label turns the warning colour at zero or below.
		if(moneysum > 0)
		{
			moneyDonateBtnSum.color = new Color32(244,220,170,255);
		}else
		{
			moneyDonateBtnSum.color = new Color32(211,0,3,255);
		}

		// The cost label is white when the balance check passes and the warning colour otherwise;
		// it is only set here, when the window is filled.
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD,guild.DonateCoinCost,true))
		{
			consumeMoney.color = new Color32(255,255,255,255);
		}else
		{
			consumeMoney.color = new Color32(211,0,3,255);
		}

		// Assigning onClick with = replaces any earlier handler, so repeated SetDonateData calls
		// do not stack handlers.
		UIEventListener.Get(moneyDonateBtn).onClick = MSGMoneyDonate;
	}

	private void SetDonateGold(GuildLv guild,int sum, int gold)
	{
		possessGold.text = string.Format("[b]{0}[-]",gold);
		consumeGold.text = string.Format("[b]{0}[-]",guild.DonateGoldCost);
		coropExpGold.text = string.Format("[b]+{0}[-]",guild.DonateGoldGuildExp);
		corpsMoneyGold.text = string.Format("[b]+{0}[-]",guild.DonateGoldFund);
		myExploitGold.text = string.Format("[b]+{0}[-]",guild.DonateGoldExploit);
		goldDonateBtnSum.text = string.Format("[b]{0}/{1}[-]",goldsum,sum);
		if(goldsum > 0)
		{
			goldDonateBtnSum.color = new Color32(244,220,170,255);
		}else
		{
			goldDonateBtnSum.color = new Color32(211,0,3,255);
		}

		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,guild.DonateGoldCost,true))
		{
			consumeGold.color = new Color32(255,255,255,255);
		}else
		{
			consumeGold.color = new Color32(211,0,3,255);
		}
		UIEventListener.Get(goldDonateBtn).onClick = MSGGoldDonate;
	}
	
	private void MSGMoneyDonate(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(UIAudio.COMMON);
		// With no coin donations left, an error notice is sent and no request or reward values are
		// set.
		if(moneysum == 0)
		{
			Facade.Instance.SendNotification(Guild.NOTICE_ERROR,Game.GetLanguageByKey("GuildHallUI0021"));
			return;
		}
			
		// When the balance check passes, both buttons stop taking clicks until something calls
		// BtnBoxCollider(true); when it fails, no request is sent.
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD,moneyCount,false))
		{
			BtnBoxCollider(false);
			GuildProxy _guildPro = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
			_guildPro.SendReqLeagueDonate(Guild.DONATE_COIN);
		}


		// The reward values are recorded whether or not a request was sent.
		GuildLv _guildLvDB = DBStore.instance.getGuildLv(mGuildLv);
		exploitNum = _guildLvDB.DonateCoinExploit;
		corpsMoneyNum = _guildLvDB.DonateCoinFund;
		corpsEXPNum = _guildLvDB.DonateCoinGuildExp;
	}
	
	private void MSGGoldDonate(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(UIAudio.COMMON);
		if(goldsum == 0)
		{
			Game.GetAudioManager().PlayUIAudio(UIAudio.errorMp3);
			Facade.Instance.SendNotification(Guild.NOTICE_ERROR,Game.GetLanguageByKey("GuildHallUI0021"));
			return;
		}
			
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,goldCount,false))
		{
			BtnBoxCollider(false);
			PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			GuildProxy _guildPro = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
			// Records the diamond spend with its cost and this donation's ordinal, the guild's
			// gold donation count plus one, before sending the request.
			playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_DONATION,1,goldCount,(int)_guildPro.mainGuildInfo.donateGoldNum+1);
			Game.GetAudioManager().PlayUIAudio(UIAudio.SPEND_SUCCESS);
			GuildProxy _guildInfoPro = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
			_guildInfoPro.SendReqLeagueDonate(Guild.DONATE_GOLD);
		}else
		{
			Game.GetAudioManager().PlayUIAudio(UIAudio.errorMp3);
		}
		GuildLv _guildLvDB = DBStore.instance.getGuildLv(mGuildLv);
		exploitNum = _guildLvDB.DonateGoldExploit;
		corpsMoneyNum = _guildLvDB.DonateGoldFund;
		corpsEXPNum = _guildLvDB.DonateGoldGuildExp;
	}

	private void MSGClose(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(UIAudio.CLOSE);
		gameObject.SetActive(false);
		// mainWndComp and its main window must be assigned, or closing throws after this window is
		// already hidden.
		mainWndComp.mainWnd.SetActive(true);
	}

	/// <summary>
	/// Toggles both donate buttons' colliders together, so the two buttons accept or ignore clicks
	/// as one.
	/// </summary>
	public void BtnBoxCollider(bool bl)
	{
		moneyDonateBtn.GetComponent<BoxCollider>().enabled = bl;
		goldDonateBtn.GetComponent<BoxCollider>().enabled = bl;
	}
}
