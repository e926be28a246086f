/*
 * Runs a Unity guild lobby screen. On Start it finds two invade buttons by path, gets proxies from
 * the facade and sends requests for award status, main guild info and invade status. If lobby info
 * already exists, it also asks for the member list and the apply list, then wires the click
 * handlers. The public Server methods take the results and fill labels, hint markers and
 * sub-windows. mdata and mMeminfo keep the last lobby data and member page, and later click
 * handlers read them, so those handlers depend on ServerGuildData having run first. Most handlers
 * compare the player level or guild level with guild base records before they send a request or
 * open a window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class NewGuildPreLobbyComponent : MonoBehaviour
{
    public UISprite shapeSprite;
    public UISprite badgeSprite;
    public UILabel guildLevel;
    public UILabel guildSum;
    public UISlider guildExpSdr;
    public UILabel guildExp;
    public UILabel guildMoney;
    public UILabel guildName;
    public UILabel leaderName;
    public UILabel guildId;
    public UILabel guildBulletin;
    public GameObject guildBuildBtn;
    public GameObject guildShopBtn;
    public GameObject guildTollgateBtn;
    public GameObject guildSettingsBtn;
    public GameObject memberManageBtn;
    public GameObject memberApplyBtn;
    public GameObject guildLogBtn;
    public GameObject leagueFightBtn;
    public GameObject storageBtn;
    public GameObject exitBtn;
    public GameObject jurisdictionBtn;
    public GameObject buyColonelBtn;
    public GameObject close;

    /// <summary>
    /// Unlike the Inspector-assigned buttons, these two are not public; InitObject looks them up by
    /// child path, so they stay null until Start runs.
    /// </summary>
    GameObject invadeBtn;
    GameObject openInvadeBtn;

    public UI_JurisdictionWnd jurisdictionWnd;

    public GameObject mainWnd;
    public GameObject guilDexplainBtn;

    public NewGuildSettingWnd guildSetting;
    public NewGuildMemberManageWnd memberManage;
    public NewTwoAffirmWnd affirmWnd;
    public GuildPreDonateWnd donateWnd;
    public GuildLogWnd logWnd;

    /// <summary>
    /// Guards InitData so the four flag lists are split and appended only once; without it, each
    /// ServerGuildData call would append the same entries again.
    /// </summary>
    private bool initFlagData = false;
    List<string> mFlagShapes = new List<string>();
    List<string> mFlagBadge = new List<string>();
    List<string> mFlagColors = new List<string>();
    List<string> mFlagBadgeColors = new List<string>();

    List<GuildProxy.GuildMemberInfo.GuildMemberData> memberDataList = new List<GuildProxy.GuildMemberInfo.GuildMemberData>();
    /// <summary>
    /// Set once in Start and read later by the storage and fight handlers and by ShowInvade.
    /// </summary>
    private GuildProxy guildProxy1;
    /// <summary>
    /// Latest lobby data passed to ServerGuildData; null until then, yet SetBuyBtn, MSGGuildExit,
    /// SendExit, MSGGuildBuild and MSGGuildSetting all read it.
    /// </summary>
    private GuildLobbyData mdata;
    /// <summary>
    /// Latest member page handed to ServerGuildMemberList; MSGGuildMemberManage passes it on as-is,
    /// so it is null if no page has arrived yet.
    /// </summary>
    private GuildProxy.GuildMemberInfo mMeminfo;

    /// <summary>
    /// InitObject must come before AddEventListener, because the listener setup reads invadeBtn and
    /// openInvadeBtn. The member and apply list requests are only sent when the proxy already holds
    /// lobby info.
    /// </summary>
    void Start()
    {
        InitObject();
        guildProxy1 = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        guildProxy1.SendReqHasAward();
        guildProxy1.SendReqMainGuildInfo();
        InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
        invadeProxy.SendInvadeStatus(false);
        if (guildProxy1.lobbyGuildInfo != null)
        {
            guildProxy1.SendReqGuildMemberList(0u);
            guildProxy1.SendReqGuildApplyList();
        }

        LegionCheckpointProxy legionProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        AddEventListener();
    }

    void Update()
    {

    }

    /// <summary>
    /// Fills the colour, shape, badge and badge-colour lists from comma-separated values in guild
    /// base records 23, 24, 25 and 46.
    /// </summary>
    private void InitData()
    {
        if (!initFlagData)
        {
            GuildBase dataBase;
            dataBase = DBStore.instance.getGuildBase(23);
            CommonFunc.StringSplitListValue(dataBase.Value, mFlagColors, ',');

            dataBase = DBStore.instance.getGuildBase(24);
            CommonFunc.StringSplitListValue(dataBase.Value, mFlagShapes, ',');

            dataBase = DBStore.instance.getGuildBase(25);
            CommonFunc.StringSplitListValue(dataBase.Value, mFlagBadge, ',');

            dataBase = DBStore.instance.getGuildBase(46);
            CommonFunc.StringSplitListValue(dataBase.Value, mFlagBadgeColors, ',');

            initFlagData = true;
        }

    }
    /// <summary>
    /// Paths are relative to this component's own GameObject.
    /// </summary>
    void InitObject()
    {
        invadeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainWnd/entranceBtns/InvadeBtn").gameObject;
        openInvadeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainWnd/entranceBtns/OpenInvadeBtn").gameObject;
    }


    /// <summary>
    /// mdata is stored before SetLabelData, because SetLabelData reaches SetBuyBtn, which reads
    /// mdata.tleaderS. The member view is refreshed from the page stored under key 0 only when the
    /// proxy's page dictionary has entries. The hint markers are then reset from the proxies'
    /// current prompt flags.
    /// </summary>
    public void ServerGuildData(GuildLobbyData info)
    {
        mdata = info;
        InitData();
        SetLabelData(info);
        SetHint();

        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        LegionCheckpointProxy legionProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        if (guildProxy.guildMemberPagesDic.Count != 0)
        {
            ServerGuildMemberList(guildProxy.guildMemberPagesDic[0]);
        }
        ShowStorage(guildProxy.GuildStorePrompt());
        ShowLeagueFight(guildProxy.GuildHasAwardPrompt());
        ShowGuildTollgate(legionProxy.LegionCheckPrompt);
    }
    /// <summary>
    /// Refreshes the same markers as ServerGuildData, plus the apply-list hint, which
    /// ServerGuildData leaves alone.
    /// </summary>
    public void ShowPrompt()
    {
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        LegionCheckpointProxy legionProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        ShowStorage(guildProxy.GuildStorePrompt());
        ShowLeagueFight(guildProxy.GuildHasAwardPrompt());
        ShowGuildTollgate(legionProxy.LegionCheckPrompt);
        ShowApplyPrompt(guildProxy.GuildNewPrompt());
    }
    /// <summary>
    /// The permission flag passed to the member window comes from entry 1u here, while
    /// MSGGuildMemberManage reads entry 2u for the same call.
    /// </summary>
    public void ServerGuildMemberList(GuildProxy.GuildMemberInfo meminfo)
    {
        mMeminfo = meminfo;
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        if (guildProxy.lobbyGuildInfo.tleaderPermissionDic[1u])
        {
            memberManage.refreshGuildMember(meminfo, mdata, true);
        }
        else
        {
            memberManage.refreshGuildMember(meminfo, mdata, false);
        }
    }
    /// <summary>
    /// Returns from the member window to the main lobby panel.
    /// </summary>
    public void ServerGuildTransfer()
    {
        memberManage.gameObject.SetActive(false);
        mainWnd.gameObject.SetActive(true);
    }

    /// <summary>
    /// Labels are redrawn first, then the donate window gets the fresh position, level and money.
    /// </summary>
    public void ServerDonate(GuildLobbyData info)
    {

        SetLabelData(info);
        donateWnd.ShowReward();
        donateWnd.SetDonateData((int)info.serverInfo.oposition, (int)info.serverInfo.level, (int)info.serverInfo.money);
    }
    public void ServerGuildApplyList(List<NGTApplySummary> newInfo)
    {
        memberManage.refreshGuildNewMember(newInfo);
    }
    public void ServerGuildMemberData()
    {
    }

    /// <summary>
    /// Hides the main panel so the log window is shown in its place.
    /// </summary>
    public void ServerGuildLog(Dictionary<string, List<GuildProxy.LeagueLog>> data)
    {
        mainWnd.SetActive(false);
        logWnd.SetLogData(data);
    }
    public void ServerGuildSetting(GuildLobbyData meminfo)
    {
        guildSetting.SetGuildSetting(meminfo);
    }

    /// <summary>
    /// Writes the raw name, without the bold markup that SetGuildName adds, and hides the rename
    /// control in the settings window.
    /// </summary>
    public void ServerGuildName(GuildLobbyData meminfo)
    {
        guildName.text = meminfo.serverInfo.name;
        guildSetting.guildName.text = meminfo.serverInfo.name;
        guildSetting.changeName.gameObject.SetActive(false);
    }
    public void ServerGuildBroad(GuildLobbyData meminfo)
    {
        guildBulletin.text = meminfo.serverInfo.broad;
        guildSetting.ShowNoticeText(meminfo.serverInfo.broad);
    }
    /// <summary>
    /// Redraws the badge from the new flag shape and reloads the settings window with the same
    /// data.
    /// </summary>
    public void ServerGuildFlag(GuildLobbyData meminfo)
    {
        ShowIconSprite((int)meminfo.serverInfo.leagueFlag.shape);
        guildSetting.SetGuildSetting(meminfo);
    }

    /// <summary>
    /// SetGuildJurisdiction must run before SetBuyBtn: it shows the buy button to non-colonels with
    /// its collider turned off, and SetBuyBtn may then turn it back on. For a colonel, SetBuyBtn is
    /// skipped, so the button stays hidden.
    /// </summary>
    void SetLabelData(GuildLobbyData info)
    {
        ShowIconSprite((int)info.serverInfo.leagueFlag.shape);
        SetGuildNum((int)info.serverInfo.memberCount, (int)info.serverInfo.level);
        SetGuildLv((int)info.serverInfo.exp, (int)info.serverInfo.level);
        SetGuildMoney((int)info.serverInfo.money);
        SetGuildJurisdiction(info.colonel, info.tleader, info.brainman);
        SetGuildBulletin(info.serverInfo.broad);
        SetGuildName(info.serverInfo.name);
        if (!info.colonel)
        {
            SetBuyBtn(info.serverInfo.leaderoffline_time, info.tleader);
        }
        guildId.text = string.Format("[b]ID {0}", info.serverInfo.id);
        leaderName.text = String.Format("[b]{0}", info.serverInfo.leaderName);
    }

    /// <summary>
    /// Only the league hint is set here. ServerGuildData then calls ShowLeagueFight on the same
    /// "hint" object, so its result is the one left showing.
    /// </summary>
    void SetHint()
    {
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        GameObject leaguehint = PublicFunction.GetComponentByLocalPath<Transform>(leagueFightBtn, "hint").gameObject;
        GameObject storagehint = PublicFunction.GetComponentByLocalPath<Transform>(storageBtn, "hint").gameObject;
        if (guildProxy.mHasAward != 0)
        {
            leaguehint.SetActive(true);
        }
        else
        {
            leaguehint.SetActive(false);
        }
    }

    void SetGuildName(string value)
    {
        guildName.text = string.Format("[b]{0}[-]", value);
    }
    void SetGuildLevel(int value)
    {
        guildLevel.text = string.Format("[b]LV{0}[-]", value);
    }
    /// <summary>
    /// Turns the zero-based shape index into a one-based, three-digit sprite name: shape 0 gives
    /// "Flag001", shape 12 gives "Flag013". It sets badgeSprite, not shapeSprite.
    /// </summary>
    void ShowIconSprite(int index)
    {
        badgeSprite.spriteName = string.Format("Flag{0:000}", index + 1);
    }
    /// <summary>
    /// The cap comes from the level table. With 18 members and MaxMember 30, the label reads
    /// "[b]18/30[-]".
    /// </summary>
    void SetGuildNum(int value, int lv)
    {
        int max = DBStore.instance.getGuildLv(lv).MaxMember;
        guildSum.text = string.Format("[b]{0}/{1}[-]", value, max);
    }
    /// <summary>
    /// expMax is a float, so value / expMax is float division. For example, 250 of 1000 sets the
    /// slider to 0.25 with alpha 1, while 0 exp hides the slider through alpha 0. If expMax is 0,
    /// the division gives infinity or NaN instead of throwing, and NaN leaves the slider hidden.
    /// </summary>
    void SetGuildLv(int value, int lv)
    {
        float expMax = DBStore.instance.getGuildLv(lv).GuildExp;
        SetGuildLevel(lv);
        guildExp.text = string.Format("[b]{0}/{1}[-]", value, expMax);
        guildExpSdr.value = value / expMax;
        if (value / expMax > 0)
        {
            guildExpSdr.alpha = 1;
        }
        else
        {
            guildExpSdr.alpha = 0;
        }

    }
    void SetGuildMoney(int value)
    {
        guildMoney.text = string.Format("[b]{0}[-]", value);
    }
    /// <summary>
    /// Any of the three roles shows settings, manage and apply. Everyone else still sees manage but
    /// not the other two. jurisdictionBtn ends up hidden in both branches, and the buy button is
    /// shown to non-colonels but left unclickable here.
    /// </summary>
    void SetGuildJurisdiction(bool colonel, bool tleader, bool brain)
    {
        if (colonel || tleader || brain)
        {
            guildSettingsBtn.gameObject.SetActive(true);
            memberManageBtn.gameObject.SetActive(true);
            memberApplyBtn.gameObject.SetActive(true);
        }
        else
        {
            guildSettingsBtn.gameObject.SetActive(false);
            memberApplyBtn.gameObject.SetActive(false);
            memberManageBtn.gameObject.SetActive(true);
        }
        if (colonel)
        {
            jurisdictionBtn.SetActive(false);
            buyColonelBtn.SetActive(false);
        }
        else
        {
            jurisdictionBtn.SetActive(false);
            buyColonelBtn.SetActive(true);
        }
        buyColonelBtn.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// The button starts dimmed, and its collider stays off from SetGuildJurisdiction. Call the
    /// threshold in record 74 A and the one in record 104 B. Once time reaches A, a tleader, or
    /// anyone in a guild whose tleaderS list is empty, gets a lit, clickable button; other members
    /// get a dimmed, unclickable one. Once time reaches B, every caller gets the lit button. So a
    /// non-tleader in a guild with tleaderS entries can click only when time &gt;= B. uint.Parse
    /// throws if a record value is not an unsigned number.
    /// </summary>
    private void SetBuyBtn(uint time, bool tleader)
    {
        SetUpBtnAlpha(0,buyColonelBtn);
        if (time >= uint.Parse(DBStore.instance.getGuildBase(74).Value))
        {
            if (tleader)
            {
                buyColonelBtn.SetActive(true);
                buyColonelBtn.GetComponent<BoxCollider>().enabled = true;
                SetUpBtnAlpha(1, buyColonelBtn);
            }
            else
            {
                buyColonelBtn.SetActive(true);
                buyColonelBtn.GetComponent<BoxCollider>().enabled = false;
                SetUpBtnAlpha(0, buyColonelBtn);
            }
            if (mdata.tleaderS.Count <= 0)
            {
                buyColonelBtn.SetActive(true);
                buyColonelBtn.GetComponent<BoxCollider>().enabled = true;
                SetUpBtnAlpha(1, buyColonelBtn);
            }
            
        }
        if (time >= uint.Parse(DBStore.instance.getGuildBase(104).Value))
        {
            buyColonelBtn.SetActive(true);
            buyColonelBtn.GetComponent<BoxCollider>().enabled = true;
            SetUpBtnAlpha(1, buyColonelBtn);
        }
    }

    /// <summary>
    /// Shows a localized placeholder when CommonDefine.StringNull reports the bulletin as empty.
    /// </summary>
    void SetGuildBulletin(string value)
    {
        if (CommonDefine.StringNull(value))
        {
            guildBulletin.text = Game.GetLanguageByKey("GuildAllowUI0012");
        }
        else
        {
            guildBulletin.text = string.Format("[b]{0}[-]", value);
        }
    }

    /// <summary>
    /// Counts decimal digits recursively by dividing by 10 until the rest is 0. 12345 gives 5 and 0
    /// gives 1. A negative number counts its digits without the sign, so -42 gives 2.
    /// </summary>
    int NumberLength(int number)
    {
        int length = 0;
        int rest = number / 10;
        length += 1;
        if (rest != 0)
        {
            length += NumberLength(rest);
        }
        return length;
    }
    /// <summary>
    /// Each handler is assigned with =, not +=, so calling this again replaces the handlers instead
    /// of stacking them.
    /// </summary>
    void AddEventListener()
    {
        UIEventListener.Get(guildBuildBtn).onClick = MSGGuildBuild;
        UIEventListener.Get(guildShopBtn).onClick = MSGGuildShop;
        UIEventListener.Get(guildTollgateBtn).onClick = MSGGuildTollgate;
        UIEventListener.Get(guildSettingsBtn).onClick = MSGGuildSetting;
        UIEventListener.Get(memberManageBtn).onClick = MSGGuildMemberManage;
        UIEventListener.Get(memberApplyBtn).onClick = MSGNewMember;
        UIEventListener.Get(guildLogBtn).onClick = MSGGuildLog;
        UIEventListener.Get(storageBtn).onClick = MSGLeagueStorage;
        UIEventListener.Get(exitBtn).onClick = MSGGuildExit;
        UIEventListener.Get(guilDexplainBtn).onClick = GuildDexplain;
        UIEventListener.Get(leagueFightBtn).onClick = MSGLeagueFight;
        UIEventListener.Get(close).onClick = MSGClose;

        UIEventListener.Get(jurisdictionBtn).onClick = MSGJurisdiction;
        UIEventListener.Get(buyColonelBtn).onClick = MSGBuyColonel;

        UIEventListener.Get(invadeBtn).onClick = MSGInvade;
        UIEventListener.Get(openInvadeBtn).onClick = MSGOpenInvade;
    }
    //打开入侵设置界面
    void MSGOpenInvade(GameObject go)
    {
        // Sends the request without a level or permission check.
        InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
        invadeProxy.SendInvadeOpen();
    }
    //入侵界面
    void MSGInvade(GameObject go)
    {
        InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
        invadeProxy.SendInvadeStatus(true);
    }

    /// <summary>
    /// Two gates come first: player level against record 68, then guild level against record 87.
    /// Each failing gate shows a tip that includes the required value and stops. Unlike
    /// MSGLeagueFight, the click sound plays before the gates. guildProxy1.lobbyGuildInfo must
    /// already be set.
    /// </summary>
    void MSGLeagueStorage(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        PlayerProxy proxyPlayer = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (int.Parse(DBStore.instance.getGuildBase(68).Value) > proxyPlayer.level)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00006", DBStore.instance.getGuildBase(68).Value));
            return;
        }

        if (int.Parse(DBStore.instance.getGuildBase(87).Value) > guildProxy1.lobbyGuildInfo.serverInfo.level)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00005", DBStore.instance.getGuildBase(87).Value));
            return;
        }
        LeagueFightProxy.SendReqLeagueStore();
        Game.GetUIManager().OpenWnd(GuildStorageWnd.NAME, true);
    }
    /// <summary>
    /// Uses the same two gates as the storage handler. It only sends the self-info request and
    /// opens no window itself.
    /// </summary>
    void MSGLeagueFight(GameObject go)
    {
        PlayerProxy proxyPlayer = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (int.Parse(DBStore.instance.getGuildBase(68).Value) > proxyPlayer.level)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00006", DBStore.instance.getGuildBase(68).Value));
            return;
        }

        if (int.Parse(DBStore.instance.getGuildBase(87).Value) > guildProxy1.lobbyGuildInfo.serverInfo.level)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00005", DBStore.instance.getGuildBase(87).Value));
            return;
        }
        Game.GetAudioManager().PlayUIAudio(700039);

        LeagueFightProxy.SendReqSelfInfo();
    }


    void GuildDexplain(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Guild);
    }

    void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME);
    }

    /// <summary>
    /// A colonel with more than one member gets a tip and cannot leave. A colonel who is the only
    /// member, or any non-colonel, gets a confirmation that runs SendExit. For example, memberCount
    /// 1 with colonel true reaches the confirmation.
    /// </summary>
    void MSGGuildExit(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        if (mdata.colonel)
        {
            if (mdata.serverInfo.memberCount > 1)
            {
                Game.GetAudioManager().PlayUIAudio(1002);

                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildHallUI0054"));
            }
            else
            {
                
                GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("GuildHallUI0022"), SendExit);

            }
        }
        else
        {

            Game.GetAudioManager().PlayUIAudio(1001);

            GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("GuildHallUI0022"), SendExit);
        }
    }
    /// <summary>
    /// Sends member operation 2 with the guild's id, whereas SeverBuyColonel sends operation 3 with
    /// the player's user id.
    /// </summary>
    void SendExit()
    {
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        guildProxy.SenReqGuildMemberOP(mdata.serverInfo.id, 2);
    }
    void MSGGuildLog(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);

        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        guildProxy.SendReqLeagueLogList();
    }
    /// <summary>
    /// InitWrap runs before the refresh. The member data is the cached mMeminfo, not a new request,
    /// and the permission flag comes from entry 2u.
    /// </summary>
    void MSGGuildMemberManage(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);

        memberManage.gameObject.SetActive(true);
        mainWnd.SetActive(false);
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        
        memberManage.InitWrap();
        if (guildProxy.lobbyGuildInfo.tleaderPermissionDic[2u])
        {
            memberManage.refreshGuildMember(mMeminfo, mdata, true);
        }
        else
        {
            memberManage.refreshGuildMember(mMeminfo, mdata, false);
        }
    }
    /// <summary>
    /// Shows the member window right away, but the apply entries arrive only when the list request
    /// is answered and ServerGuildApplyList runs.
    /// </summary>
    void MSGNewMember(GameObject go)
    {
        memberManage.InitWrap();
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        guildProxy.SendReqGuildApplyList();
        memberManage.gameObject.SetActive(true);
        mainWnd.SetActive(false);
    }
    /// <summary>
    /// Reuses the cached mdata rather than asking for new settings.
    /// </summary>
    void MSGGuildSetting(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ServerGuildSetting(mdata);
    }
    void MSGGuildFlag(GameObject go)
    {
        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("SystemLockCode1000003"));
    }

    /// <summary>
    /// Locked below the player level in record 52. The tip includes that level and the localized
    /// feature name.
    /// </summary>
    void MSGGuildTollgate(GameObject go)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerProxy.level < int.Parse(DBStore.instance.getGuildBase(52).Value))
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("SystemLockCode1000001", DBStore.instance.getGuildBase(52).Value, Game.GetLanguageByKey("GuildHallUI0032")));
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(PlayerLegionCheckpointWnd.NAME, true);

    }
    /// <summary>
    /// Gated on record 51 in the same way. The donate window is then filled from the cached mdata,
    /// not from a new request.
    /// </summary>
    void MSGGuildBuild(GameObject go)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerProxy.level < int.Parse(DBStore.instance.getGuildBase(51).Value))
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("SystemLockCode1000001", DBStore.instance.getGuildBase(51).Value, Game.GetLanguageByKey("GuildHallUI0029")));
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        donateWnd.gameObject.SetActive(true);
        mainWnd.SetActive(false);
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        donateWnd.SetDonateData((int)mdata.serverInfo.oposition, (int)mdata.serverInfo.level, (int)mdata.serverInfo.money);
    }
    /// <summary>
    /// The shop window opens first. Then, if the mall proxy exists, its received flag is cleared
    /// and the static type sign is set to 4 before the item request, so the window waits for and
    /// shows that shop's data.
    /// </summary>
    void MSGGuildShop(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true);
        MallProxy proxyMall = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (proxyMall != null)
        {
            proxyMall.isRecvData = false;
            PlayerShopWnd.mTypeSign = 4;
            proxyMall.SendShopDatasItems();
        }
    }
    /// <summary>
    /// Copies the permission values into a list in the order the collection enumerates them, so the
    /// jurisdiction window depends on that order matching its own slots.
    /// </summary>
    void MSGJurisdiction(GameObject go)
    {
        //权限
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        List<bool> permission = new List<bool>(guildProxy.lobbyGuildInfo.tleaderPermissionDic.Values);
        jurisdictionWnd.SetJurisdictionData(permission);
        Debug.Log("权限设置");
    }
    /// <summary>
    /// The cost shown comes from record 76 for a tleader and record 77 otherwise. The confirmation
    /// runs SeverBuyColonel.
    /// </summary>
    void MSGBuyColonel(GameObject go)
    {
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        string num = string.Empty;
        if (guildProxy.lobbyGuildInfo.tleader)
        {
            num = DBStore.instance.getGuildBase(76).Value;
        }
        else
        {
            num = DBStore.instance.getGuildBase(77).Value;
        }
        string input1 = Game.GetLanguageByKey("GuildTips002", num);
        ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(input1), SeverBuyColonel, true, 0);
        Debug.Log("购买团长");
    }

    /// <summary>
    /// Sends the request with the player's own id, then records the diamond spend. The cost is
    /// chosen again the same way as in MSGBuyColonel, this time parsed as an int.
    /// </summary>
    void SeverBuyColonel()
    {
        PlayerProxy proxyPlayer = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        guildProxy.SenReqGuildMemberOP(proxyPlayer.playerBaseInfo.userID, 3);
        int num = 0;
        if (guildProxy.lobbyGuildInfo.tleader)
        {
            num = int.Parse(DBStore.instance.getGuildBase(76).Value);
        }
        else
        {
            num = int.Parse(DBStore.instance.getGuildBase(77).Value);
        }
        proxyPlayer.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_BUYCOLONEL, 1, num);
    }
    /// <summary>
    /// Despite the name, alpha stays at 1 and value sets the RGB tint: 0 darkens the button to
    /// black and 1 leaves it untinted. Only the button and its direct children are tinted. Child
    /// labels get near-white text with an orange outline at 1 or more, and white text with a grey
    /// outline otherwise.
    /// </summary>
    void SetUpBtnAlpha(float value, GameObject btn)
    {
        if (btn.GetComponent<UIWidget>()!=null)
        {
            btn.GetComponent<UIWidget>().color = new Color(value, value, value, 1);
        }
        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject item = btn.transform.GetChild(i).gameObject;
            if (item.GetComponent<UIWidget>() != null)
            {
                item.GetComponent<UIWidget>().color = new Color(value, value, value, 1);
                if (item.GetComponent<UILabel>()!=null)
                {
                    if (value>=1)
                    {
                        item.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                        item.GetComponent<UILabel>().color = new Color32(255,248,248, 255);
                        item.GetComponent<UILabel>().effectColor = new Color32(241,139,6,255);
                    }
                    else
                    {
                        item.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                        item.GetComponent<UILabel>().color = Color.white;
                        item.GetComponent<UILabel>().effectColor = new Color32(103, 103, 103, 255);
                    }
                }
            }
        }
    }

    /// <summary>
    /// This method and the three after it each look up the "hint" sprite under their button and
    /// show or hide it as told.
    /// </summary>
    public void ShowApplyPrompt(bool bl)
    {
        UISprite thintSprite = PublicFunction.GetComponentByLocalPath<UISprite>(memberApplyBtn, "hint") as UISprite;
        thintSprite.gameObject.SetActive(bl);

    }
    public void ShowGuildTollgate(bool bl)
    {
        UISprite hintSprite = PublicFunction.GetComponentByLocalPath<UISprite>(guildTollgateBtn, "hint") as UISprite;
        hintSprite.gameObject.SetActive(bl);

    }
    public void ShowStorage(bool bl)
    {
        UISprite thintSprite = PublicFunction.GetComponentByLocalPath<UISprite>(storageBtn, "hint") as UISprite;
        thintSprite.gameObject.SetActive(bl);
    }
    public void ShowLeagueFight(bool bl)
    {
        UISprite huge = PublicFunction.GetComponentByLocalPath<UISprite>(leagueFightBtn, "hint");
        huge.gameObject.SetActive(bl);
    }

    //入侵提示
    public void ShowInvade(bool bl)
    {
        // The hint is shown as requested only when permission entry 6u is set and the guild level
        // is at least the first value of barbarian record 19; otherwise it is forced off. If no
        // lobby info exists yet, the hint is left unchanged.
        UISprite huge = PublicFunction.GetComponentByLocalPath<UISprite>(invadeBtn, "hint");
        if (guildProxy1.lobbyGuildInfo!=null)
        {
            if (guildProxy1.lobbyGuildInfo.tleaderPermissionDic[6u]&&guildProxy1.lobbyGuildInfo.serverInfo.level>= DBStore.instance.getBarbarianBase(19).Value[0])
            {
                huge.gameObject.SetActive(bl);
            }
            else
            {
                huge.gameObject.SetActive(false);
            }
        }
    }
}
