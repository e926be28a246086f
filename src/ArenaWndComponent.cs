/*
 * Drives the arena window: three tabs (match, zone, record) switch between the ArenaMatch,
 * ArenaZone and ArenaRecord panels. Start gives each panel a back-reference so it can call into
 * this component. Tab clicks send at most one server request each through ArenaProxy. The Handle*
 * methods, called when replies arrive, read the proxy's stored data to fill the panels, the
 * challenge count and the zone badge. Start also parses the purchase price list, shows the defence
 * line-up icons and, when the proxy flags a top-rank reward, opens a chain of up to two reward
 * popups. SeeResult must run before HandleAckSeeResult, which reuses the side it recorded.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using ProtoBuf;
using SanGuo.DB;
public class ArenaWndComponent : MonoBehaviour {
	/// <summary>
	/// Tab name from TabName for the last handled click. It is empty until Start selects the match
	/// tab, so that first selection always goes through.
	/// </summary>
	string m_lastClickName = string.Empty;

	public List<Transform> embattleList;
	public GameObject m_close;
	public ArenaMatch m_arenaMatch;
	public ArenaZone m_arenaZone;
	public ArenaRecord m_arenaRecord;
	public ArenaSingleMatchMore m_arenaSingleMatchMore;
	public ArenaRankReward m_arenaRankReward;
	public GameObject m_tabMatchBg;
	public GameObject m_tabZoneBg;
	public GameObject m_tabRecordBg;
	public UILabel m_zoneNameLab;
	//当前声望
	public UILabel m_shengwang;
	//当日购买挑战次数
	public UILabel m_promotedValue;

	public GameObject addTimesBtn;

	/// <summary>
	/// Price steps parsed in Start from arena base row 42. Entry n is the cost of the (n+1)-th
	/// purchase, and the last entry applies to every later one (see OnClickAddTimes).
	/// </summary>
	private List<IDCount> priceList = new List<IDCount>();
	public GameObject m_rightObj;
	/// <summary>
	/// The "Tips" child of the record tab. HandleAckMatchList shows it when the base info's
	/// byRankDown is nonzero, and opening the record tab hides it again.
	/// </summary>
	private GameObject recordType;

	/// <summary>
	/// isReqMatchData and isRecordHaveData are set when their request is sent, isMatchHaveData when
	/// the match reply arrives, and isZoneHaveData when the own zone is marked. None is cleared, so
	/// each step runs at most once per component instance.
	/// </summary>
	bool isReqMatchData = false;
	bool isMatchHaveData = false;
	bool isZoneHaveData = false;
	bool isRecordHaveData = false;

	/// <summary>
	/// Side the player took in the result last picked in SeeResult; it is passed to EnterPVP when
	/// that report arrives.
	/// </summary>
	bool selfIsAttacker = true;

	/// <summary>
	/// Stays false until the first match-tab selection, so the automatic selection from Start plays
	/// no sound while later clicks do.
	/// </summary>
	bool isStart = false;

	void Start() {
		// Tab handlers are added with +=, while the buy button's handler replaces any earlier one.
		UIEventListener.Get(m_tabMatchBg).onClick += clickTab;
		UIEventListener.Get(m_tabZoneBg).onClick += clickTab;
		UIEventListener.Get(m_tabRecordBg).onClick += clickTab;
		UIEventListener.Get(addTimesBtn).onClick = OnClickAddTimes;

		m_arenaMatch.PropArenaWndComponent = this;
		m_arenaZone.PropArenaWndComponent = this;
		m_arenaRecord.PropArenaWndComponent = this;

		recordType = m_tabRecordBg.GetComponentByLocalPath<Transform>("Tips").gameObject;

		// Selecting the match tab here both shows its panel and sends the opponent list request.
		clickTab(m_tabMatchBg);

		// The static flag is cleared only when reward data exists, so the popup is shown once.
		// Closing it runs CloseWnd, which may open the promotion popup.
		if (ArenaProxy.isHaveTopRankReward)
		{
			ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			if (proxy.TopRankRewardProp != null) {
				ArenaProxy.isHaveTopRankReward = false;
				string zoneName = Game.GetLanguageByKey(string.Format("ArenaName{0}", proxy.TopRankRewardProp.zoneId));
				TipsConsumWnd.TipsConsumData tipsData = new TipsConsumWnd.TipsConsumData();
				tipsData.name = Game.GetLanguageByKey("ArenaTopReward0001");
				tipsData.test = string.Format(Game.GetLanguageByKey("ArenaTopReward0002"), zoneName, proxy.TopRankRewardProp.rank, proxy.TopRankRewardProp.diamond);
				tipsData.isShowConsum = true;
				List<IDCount> consums = new List<IDCount>();
				IDCount count = new IDCount();
				count.id = 1;
				count.count = (int)proxy.TopRankRewardProp.diamond;
				consums.Add(count);
				tipsData.consum = consums;
				ErrorCodeWnd.OpenOneConsumConfirmation(tipsData, CloseWnd);
			}
		}

		// Parses comma-separated id:count pairs, so "1:10,1:20" gives two entries with counts 10
		// and 20. Pieces without exactly one colon are skipped, and text that fails to parse
		// becomes 0.
		priceList.Clear();
		ArenaBase arenaBase = DBStore.instance.getArenaBase(42);
		if (null != arenaBase) {
			string[] strList = arenaBase.Value.Split(',');
			priceList.Clear();
			
			for (int j = 0; j < strList.Length; j++)
			{
				string[] pair = strList[j].Split(':');
				if (pair.Length == 2)
				{
					IDCount idCount = new IDCount();
					int id = 0;
					int count = 0;
					int.TryParse(pair[0], out id);
					int.TryParse(pair[1], out count);
					
					idCount.id = id;
					idCount.count = count;
					priceList.Add(idCount);
				}
			}
		}
		RefreshShengwang();
		ShowArenaDefend();
	}
	/// <summary>
	/// Runs after the top-rank reward popup closes. A second popup follows only when
	/// promotionDiamond is above zero, and its text key depends on where zoneId falls against the
	/// values in arena base rows 38 and 24.
	/// </summary>
	void CloseWnd()
	{
		ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		if (proxy.TopRankRewardProp.promotionDiamond > 0)
		{
			TipsConsumWnd.TipsConsumData tipsData = new TipsConsumWnd.TipsConsumData();
			if (proxy.TopRankRewardProp.zoneId > int.Parse( DBStore.instance.getArenaBase(38).Value))
			{
				if (proxy.TopRankRewardProp.zoneId < int.Parse( DBStore.instance.getArenaBase(24).Value))
				{
					tipsData.test = Game.GetLanguageByKey("ArenaTopReward0004", proxy.TopRankRewardProp.promotionDiamond);
				}
				else
				{
					tipsData.test = Game.GetLanguageByKey("ArenaTopReward0005", proxy.TopRankRewardProp.promotionDiamond);
				}
			}
			tipsData.name = Game.GetLanguageByKey("ArenaTopReward0003");// 提示
			tipsData.isShowConsum = true;
			List<IDCount> consums = new List<IDCount>();
			IDCount count = new IDCount();
			count.id = 1;
			count.count = (int)proxy.TopRankRewardProp.promotionDiamond;
			consums.Add(count);
			tipsData.consum = consums;
			ErrorCodeWnd.OpenOneConsumConfirmation(tipsData, CloseArenaRank);
		}
	}
	void CloseArenaRank()
	{

	}
	public void ClickFristPK()
	{
		m_arenaMatch.ClickFristPK();
	}
	public void ClickSetDefenseForm()
	{
		if(m_arenaMatch != null)
		{
			m_arenaMatch.SetFormation();
		}
	}
	#region 消息

	/// <summary>
	/// Repeated clicks on the active tab are ignored. The arrow sprite, text colour and panel
	/// visibility are derived only from the tab the clicked object stands for: "TypeBtn_Match",
	/// "TypeBtn_Zone" or "TypeBtn_Record" (TabName).
	/// </summary>
	private void clickTab(GameObject go) {
		// The comparison is on the tab name, so a repeat click on the active tab does nothing and
		// sends no new request.
		string tab = TabName(go);
		if(!tab.Equals(m_lastClickName)){
			m_lastClickName = tab;
			// The active tab gets the darker text colour and the arrow sprite; the other two get
			// an empty sprite name and the lighter colour.
			Color topTextColor = new Color (114.0f / 255.0f, 60.0f / 255.0f, 41.0f / 255.0f);
			Color botTextColor = new Color (164.0f / 255.0f, 109.0f / 255.0f, 74.0f / 255.0f);
			m_tabMatchBg.GetComponentInChildren<UISprite>().spriteName = m_lastClickName.Equals("TypeBtn_Match") ? "SG2_UI_Btoppvp_jiantou": string.Empty;
			m_tabMatchBg.GetComponentInChildren<UILabel>().color = m_lastClickName.Equals("TypeBtn_Match")? topTextColor : botTextColor;

			m_tabZoneBg.GetComponentInChildren<UISprite>().spriteName = m_lastClickName.Equals("TypeBtn_Zone") ? "SG2_UI_Btoppvp_jiantou" : string.Empty;
			m_tabZoneBg.GetComponentInChildren<UILabel>().color = m_lastClickName.Equals("TypeBtn_Zone")? topTextColor : botTextColor;

			m_tabRecordBg.GetComponentInChildren<UISprite>().spriteName =  m_lastClickName.Equals("TypeBtn_Record") ? "SG2_UI_Btoppvp_jiantou": string.Empty;
			m_tabRecordBg.GetComponentInChildren<UILabel>().color = m_lastClickName.Equals("TypeBtn_Record")? topTextColor : botTextColor;

			m_arenaMatch.gameObject.SetActive(m_lastClickName.Equals("TypeBtn_Match"));
			m_arenaZone.gameObject.SetActive(m_lastClickName.Equals("TypeBtn_Zone"));
			m_arenaRecord.gameObject.SetActive(m_lastClickName.Equals("TypeBtn_Record"));
		
			// Each branch sets m_rightObj: it is visible for the match and record tabs and hidden
			// for the zone tab.
			if(tab.Equals("TypeBtn_Match"))
			{
				if(isStart)
				{
					Game.GetAudioManager().PlayUIAudio(WndID.WND_ID_PVP_ARENA);
				}
				isStart = true;
				m_rightObj.SetActive(true);
				reqMatchList();
			}
			else if(tab.Equals("TypeBtn_Zone"))
			{
				Game.GetAudioManager().PlayUIAudio(WndID.WND_ID_PVP_ARENA);
				m_rightObj.SetActive(false);
				// initZone acts only once match data has arrived. Before that it leaves
				// isZoneHaveData false, so a later zone click tries again.
				initZone();
			}
			else if(tab.Equals("TypeBtn_Record"))
			{
				Game.GetAudioManager().PlayUIAudio(WndID.WND_ID_PVP_ARENA);
				m_rightObj.SetActive(true);
				reqArenaResultList();
				recordType.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The tab a button stands for: the name that its object has in the window's prefab, which
	/// clickTab compares.
	/// </summary>
	private string TabName(GameObject go)
	{
		if (go == m_tabMatchBg) return "TypeBtn_Match";
		if (go == m_tabZoneBg) return "TypeBtn_Zone";
		if (go == m_tabRecordBg) return "TypeBtn_Record";
		// Any other object falls back to its own GameObject name.
		return go.name;
	}

	private void reqMatchList() {
		if (!isReqMatchData) {
			isReqMatchData = true;
			ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			proxy.SendReqMatchList();
		}
	}

	/// <summary>
	/// Called when the opponent list reply arrives; it fills the match panel, the tips marker, the
	/// remaining-challenges text and the zone badge from the proxy's base info.
	/// </summary>
	public void HandleAckMatchList() {
		if (!isMatchHaveData) {
			isMatchHaveData = true;
		}
		m_arenaMatch.FillArenaApponents();
		ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		if(proxy.PropArenaBaseInfo.byRankDown != 0)
		{
			recordType.SetActive(true);
		}
		else
		{
			recordType.SetActive(false);
		}
		m_promotedValue.text = string.Format(Game.GetLanguageByKey("NewArena00001"),"[-][5e2e09]"+proxy.PropArenaBaseInfo.remainderCount.ToString());
		UISprite zoneSprite = m_zoneNameLab.GetComponentInChildren<UISprite>();
		// Without a sprite under the zone label the badge is left unchanged, though the updates
		// above have already run.
		if(zoneSprite == null) return;

		// Zone 13 shows its own sprite with no number. Zones 9 to 12 show the gold sprite numbered
		// from 1, so zone 10 displays 2. Every other zone shows the silver sprite with its own
		// number.
		if (proxy.PropArenaBaseInfo.zone == 13)
		{
			zoneSprite.spriteName = "Sanguo_UI_Bleitai_zuanshisaiqu";
			zoneSprite.width=114;
			zoneSprite.height=102;
			m_zoneNameLab.text=string.Empty;
		}
		else if(proxy.PropArenaBaseInfo.zone > 8 && proxy.PropArenaBaseInfo.zone < 13)
		{
			zoneSprite.spriteName = "Sanguo_UI_Bleitai_GOLD";
			zoneSprite.width=114;
			zoneSprite.height=127;
			m_zoneNameLab.text="[b]"+(proxy.PropArenaBaseInfo.zone - 8).ToString();
		}
		else {
			zoneSprite.width=102;
			zoneSprite.height=165;
			zoneSprite.spriteName = "Sanguo_UI_Bleitai_silver";
			m_zoneNameLab.text="[b]"+proxy.PropArenaBaseInfo.zone.ToString();
		}
	}

	private void initZone() {
		if (!isZoneHaveData && isMatchHaveData) {
			isZoneHaveData = true;
			ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			m_arenaZone.DiscernSelfZone(proxy.PropArenaBaseInfo.zone);
		}
	}

	/// <summary>
	/// Called when a zone's ranking reply arrives; ArenaZone decides whether to open the list or
	/// show a message.
	/// </summary>
	public void HandleAckArenaRanks() {
		m_arenaZone.ShowRanking();
	}

	/// <summary>
	/// The shop window is opened even when MallProxy can't be found; only the data request is
	/// skipped then.
	/// </summary>
	public void OnClickShop(){
		Game.GetAudioManager().PlayUIAudio(ConstInGame.SOUND_UI_BUTTON);
		MallProxy mallproxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		if (mallproxy != null) {
			mallproxy.isRecvData = false;
			PlayerShopWnd.mTypeSign = (int)MallPage.BP_CHALLENGESHOP;
			mallproxy.SendShopDatasItems();
		}
		Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME);
	}

	private void reqArenaResultList() {
		if (!isRecordHaveData) {
			isRecordHaveData = true;
			ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			proxy.SendReqArenaResultList();
		}
	}

	public void HandleAckReports() {
		m_arenaRecord.InitResult();
	}

	/// <summary>
	/// Opens the player info window first, then requests the chosen player's details by role id.
	/// </summary>
	public void OnClickSeeMore(NGTRoleFormInfo player)
	{
		Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME);
		ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
		chatProxy.SendReqChatInfo(player.showInfo.roleId);
	}

	/// <summary>
	/// Enters the battle only when the stored reply holds at least one report, and always passes
	/// the player as the attacking side here.
	/// </summary>
	public void HandleAckClickPk()
	{
		ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		BattleScene battle = Game.GetScenesManager().GetBattleScene();
		if (proxy.PropArenaBattleInfo.reports != null && proxy.PropArenaBattleInfo.reports.Count > 0)
		{
			PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
			pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_ARENA;
			battle.EnterPVP(proxy.PropArenaBattleInfo.reports, true);
		}
	}
	/// <summary>
	/// Records whether the player was the attacker in this result, so HandleAckSeeResult replays it
	/// from that side.
	/// </summary>
	public void SeeResult(NGTArenaResult result)
	{
		PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(player.playerBaseInfo.userID == result.attacker.showInfo.roleId)
		{
			selfIsAttacker = true;
		}else{
			selfIsAttacker = false;
		}

		ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		proxy.SendReqArenaSingleRecordReport(result.reportID);
	}

	public void HandleAckSeeResult()
	{
		ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		BattleScene battle = Game.GetScenesManager().GetBattleScene();
		if (proxy.ArenaSingleRecordReport.report != null && proxy.ArenaSingleRecordReport.report.Count > 0)
		{
			PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
			pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_ARENA;
			battle.EnterPVP(proxy.ArenaSingleRecordReport.report, selfIsAttacker);
		}
	}

	/// <summary>
	/// Returns without a prompt when no price was parsed or the first entry's coin id is not in the
	/// coin table. The coin name in the prompt always comes from that first entry.
	/// </summary>
	private void OnClickAddTimes(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(ConstInGame.SOUND_UI_BUTTON);
		ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		if (priceList.Count == 0)
		{
			return;
		}
		Coin coin = DBStore.instance.getCoin(priceList[0].id);
		if (coin == null)
		{
			return;
		}

		// payTimes picks the price step, clamped to the last entry. With three entries, payTimes 0
		// costs entry 0, and payTimes 2 or more costs entry 2.
		int payTimes = (int)proxy.PropArenaBaseInfo.payTimes;
		int diamon = 0;

		if (payTimes >= priceList.Count - 1)
		{
			diamon = priceList[priceList.Count - 1].count;
		}
		else
		{
			diamon = priceList[payTimes].count;
		}

		// The pay request is sent only from the confirm callback.
		ErrorCodeWnd.OpenSecondaryConfirmation(string.Format( Game.GetLanguageByKey("Arena00000044"), diamon, Game.GetLanguageByKey(coin.CoinName),1), () => {
			Game.GetAudioManager().PlayUIAudio(ConstInGame.SOUND_UI_BUTTON);
			proxy.SendReqPayFighttimes();
		});
		// Called right after the prompt is opened, with the price just computed and the current
		// payTimes.
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARENA_BUY_COUNT, 1, diamon, (int)proxy.PropArenaBaseInfo.payTimes);
	}

	public void RefreshShengwang()
	{
		PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		m_shengwang.text = "[b]" + player.playerBaseInfo.honour;
	}
	/// <summary>
	/// Rewrites only the remaining-challenges text, in the same format HandleAckMatchList uses.
	/// </summary>
	public void RefreshPayTimes()
	{
		ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		m_promotedValue.text = string.Format(Game.GetLanguageByKey("NewArena00001"),"[-][5e2e09]"+proxy.PropArenaBaseInfo.remainderCount.ToString());
	}
	/// <summary>
	/// Slots id1 to id6 of the saved arena formation map to embattleList 0 to 5. An id of 0 clears
	/// that slot, and a nonzero id whose hero is not found leaves the slot as it was.
	/// </summary>
	public void ShowArenaDefend()
	{
		EmbattleProxy proxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
		if(proxy != null && proxy.ArenaEmbattle != null)
		{
			Dictionary<uint,RecruitHero> heros = new Dictionary<uint,RecruitHero>();
			HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			NGReqSaveCamp camp = proxy.ArenaEmbattle.heros;
			if(camp.id1 != 0)
			{
				if(heroProxy.GetRecruitHero(camp.id1) != null)
				{
					heros[0] = heroProxy.GetRecruitHero(camp.id1);
					SetEmbattlePosData(0, heroProxy.GetRecruitHero(camp.id1));
				}
			} else {
                SetEmbattlePosData(0, null);
            }
			
			if(camp.id2 != 0)
			{
				if(heroProxy.GetRecruitHero(camp.id2) != null)
				{
					heros[1] = heroProxy.GetRecruitHero(camp.id2);
					SetEmbattlePosData(1, heroProxy.GetRecruitHero(camp.id2));
				}
			} else {
                SetEmbattlePosData(1, null);
            }
            
			if(camp.id3 != 0)
			{
				if(heroProxy.GetRecruitHero(camp.id3) != null)
				{
					heros[2] = heroProxy.GetRecruitHero(camp.id3);
					SetEmbattlePosData(2, heroProxy.GetRecruitHero(camp.id3));
				}
			} else {
                SetEmbattlePosData(2, null);
            }
            
			if(camp.id4 != 0)
			{
				if(heroProxy.GetRecruitHero(camp.id4) != null)
				{
					heros[3] = heroProxy.GetRecruitHero(camp.id4);
					SetEmbattlePosData(3, heroProxy.GetRecruitHero(camp.id4));
				}
			} else {
                SetEmbattlePosData(3, null);
            }
            
			if(camp.id5 != 0)
			{
				if(heroProxy.GetRecruitHero(camp.id5) != null)
				{
					heros[4] = heroProxy.GetRecruitHero(camp.id5);
					SetEmbattlePosData(4, heroProxy.GetRecruitHero(camp.id5));
				}
			} else {
                SetEmbattlePosData(4, null);
            }
            
			if(camp.id6 != 0)
			{
				if(heroProxy.GetRecruitHero(camp.id6) != null)
				{
					heros[5] = heroProxy.GetRecruitHero(camp.id6);
					SetEmbattlePosData(5, heroProxy.GetRecruitHero(camp.id6));
				}
			} else {
                SetEmbattlePosData(5, null);
            }
		}
	}
    
    /// <summary>
    /// Reuses an icon child already named IconPrefab(Clone) under the slot, or else asks for a new
    /// one. With null info, an existing icon is destroyed and the method returns, so an empty slot
    /// stays empty. The icon is renamed at the end so the next call finds it.
    /// </summary>
    private void SetEmbattlePosData(int num, RecruitHero info) {
		GameObject icon = null;
		Transform embattle = embattleList[num];
		bool iconReady = false;
		for (int i = 0; i < embattle.childCount; i++)
		{
			GameObject child = embattle.GetChild(i).gameObject;
			if (child.name == "IconPrefab(Clone)")
			{
                if (info == null) {
                    Destroy(child);
                    return;
                }
				icon = Game.GetResourceManager().GetIconByKey(child, (int)info.Uid, IconType.HeroIcon, 20, IconSize.Fine);
				iconReady = true;
			}
		}
		if (!iconReady)
		{
            if (info == null) {
                return;
            }
			icon = Game.GetResourceManager().GetIconByKey(null, (int)info.Uid, IconType.HeroIcon, 20, IconSize.Fine);
		}
		if(icon != null)
		{
			Transform transIcon = icon.transform;
			transIcon.parent = embattleList[num];
			transIcon.transform.localPosition = Vector3.zero;
			// Icons sit at the slot's origin, scaled to 0.8, and their BoxCollider is turned off
			// below.
			transIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			transIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
			transIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
            transIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
			transIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
			transIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
            transIcon.GetComponent<BoxCollider>().enabled = false;
            transIcon.GetComponent<UIIconManager>().SetStar(info.Star, false);
			transIcon.name = "IconPrefab(Clone)";
		}
	}
	#endregion
}
