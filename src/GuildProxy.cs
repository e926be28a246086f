/*
 * Keeps the client's cached guild state and trades guild requests and replies with the game server
 * through the facade's notifications. Send methods serialize a request and push it to the game
 * server. Replies come back through HandleMSG, which routes each ID in the interest list to a
 * handler. Most handlers act only on a zero error code: they decode the body, update cached fields
 * and re-broadcast the same ID so views can refresh. Handlers also chain requests: a leader
 * operation asks for award state, the award reply asks for lobby data, and the lobby reply fetches
 * the member and apply lists depending on the last leader operation. Handlers that patch
 * lobbyGuildInfo, mainGuildInfo or guildMemberPages expect earlier replies to have loaded them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class GuildProxy : NetProxy
{
    /// <summary>
    /// Read by SendReqGuildList and SendReqGuildMemberList to take the cached version for a page; a
    /// page with no entry is requested with version 0.
    /// </summary>
    public Dictionary<UInt32, NGAckLeagueList> guildPages;//军团分页
    public UInt32 totalPage;//军团总页数
	/// <summary>
	/// Set from the has-award reply; any value above zero makes GuildHasAwardPrompt, and so the
	/// guild prompt, true.
	/// </summary>
	public UInt32 mHasAward = 0;
    /// <summary>
    /// Set from the has-award reply; above zero it lights the store prompt, but only for a holder
    /// of lobby permission entry 5.
    /// </summary>
    public UInt32 mStore = 0;
    /// <summary>
    /// Copied from the has-award reply; the same value is also handed to the chat proxy as an int.
    /// </summary>
    public UInt32 dwOpenCountDown = 0;

    /// <summary>
    /// Keyed by page number; a newly received page replaces any earlier entry for that number.
    /// </summary>
    public Dictionary<UInt32, GuildMemberInfo> guildMemberPagesDic;//同一军团各个成员分页
	/// <summary>
	/// The last page received. Online-status and donation updates patch only this page, not other
	/// cached pages.
	/// </summary>
	public GuildMemberInfo guildMemberPages;//军团成员分页

    /// <summary>
    /// Last leader operation acknowledged. HandleLobbyGuildInfo reads it to decide which lists to
    /// refetch. It starts at none, and no code here sets it back to none.
    /// </summary>
    private Operation OPID = Operation.none;

    public NGAckProLeagueList proGuildList = null;
    //军团信息
    public NGAckLeagueInfo mainGuildInfo = null;
    public GuildLobbyData lobbyGuildInfo = null;//军团开团主界面
    //招募军心的对手
    public NGTRoleFormInfo arenaApponent;
    //审批信息
    public NGAckLeagueApplyList guildApplyListInfo = null;
    //军团日志
    public NGAckLeagueLogList guildLogListInfo = null;
    /// <summary>
    /// Rebuilt by SortGuildLog on each log reply: keys are each entry's long-date string, and each
    /// list runs newest first.
    /// </summary>
    public Dictionary<string, List<LeagueLog>> leagueLogDic;
    //已申请列表
    public List<uint> applyGuildList;

    /// <summary>
    /// Flag from the last change request. HandleLeagueFlag copies its shape into lobby data on
    /// success, so the request must be sent before its acknowledgement arrives.
    /// </summary>
    private NGReqChangeLeagueFlag flag;
    private List<int> mListMSGInitersts;

    public static string NAME = "GuildProxy";
    public GuildProxy() : base(NAME)
    {
        guildPages = new Dictionary<UInt32, NGAckLeagueList>();
        guildMemberPagesDic = new Dictionary<UInt32, GuildMemberInfo>();
        // Message IDs this proxy subscribes to; an ID left out of this list never reaches
        // HandleMSG, even if it has a case there.
        mListMSGInitersts = new List<int> { (int)ProtoMSG.MSG_ACK_LEAGUE_LIST, (int)ProtoMSG.MSG_ACK_LEAGUE_CREATE, (int)ProtoMSG.MSG_ACK_PROLEAGUE_LIST,
            (int)ProtoMSG.MSG_ACK_LEAGUE_FIND, (int)ProtoMSG.MSG_ACK_MAIN_LEAGUEINFO, (int)ProtoMSG.MSG_ACK_LOBBYBODY_INFO,
            (int)ProtoMSG.MSG_ACK_LEAGUE_MEMBERLIST, (int)ProtoMSG.MSG_ACK_LEAGUE_APPLYLIST, (int)ProtoMSG.MSG_ACK_LEAGUE_LOGLIST,
            (int)ProtoMSG.MSG_ACK_USER_LEAGUE_APPLYLIST, (int)ProtoMSG.MSG_ACK_LEAGUE_MEMBER_OP, (int)ProtoMSG.MSG_ACK_LEAGUE_LEADER_OP,
            (int)ProtoMSG.MSG_ACK_LEAGUE_DONATE, (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_FLAG, (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_NAME,
            (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_BROAD, (int)ProtoMSG.MSG_ACK_ROLEFORM_INFO, (int)ProtoMSG.MSG_NTY_ONLINE_STATUS,
            (int)ProtoMSG.MSG_NTY_HAS_AWARD, (int)ProtoMSG.MSG_ACK_QUIT_GUILD, (int)ProtoMSG.MSG_ACK_HAS_AWARD };
    }
    public override IList<int> ListMSGInterests()
    {
		return mListMSGInitersts;
    }

    /// <summary>
    /// Writes the combined guild prompt into the player proxy's main-prompt table under UP_GUILD,
    /// then notifies so the main screen re-reads that entry.
    /// </summary>
    public void ShowGuildPrompt()
    {
        PlayerProxy mPlayerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        mPlayerProxy.ShowMainPrompt[UpdateSytemType.UP_GUILD] = GuildPrompt();
        SendNotification((int)UpdateSystemNotifyID.SHOW_MAIN_PRMPT, UpdateSytemType.UP_GUILD);
    }

    /// <summary>
    /// Returns the first true of three checks, in order: legion checkpoint prompt, new applicants,
    /// then battle prompt (award, then store). Example: no checkpoint prompt, no applicants,
    /// mHasAward 0, mStore 2 with permission 5 granted gives true through GuildStorePrompt.
    /// </summary>
    public bool GuildPrompt()
    {
        LegionCheckpointProxy mLegionCheckpointProxy = (LegionCheckpointProxy)Facade.RetrieveProxy(LegionCheckpointProxy.NAME);
        if (mLegionCheckpointProxy.LegionCheckPrompt == true)
        {
            return true;
        }
        else 
        {
            if (GuildNewPrompt() == true)
            {
                return true;
            }
            else 
            {
                if (GuildBattlePrompt() == true)
                {
                    return true;
                }
                return false;
            }
        }
    }

    public bool GuildNewPrompt()
    {
        // True only when lobby data is loaded, permission entry 1 is granted, and the stored apply
        // list holds at least one applicant. The && order keeps a null lobby or apply list from
        // being dereferenced.
        if (lobbyGuildInfo != null && lobbyGuildInfo.tleaderPermissionDic[1u] == true && guildApplyListInfo != null && guildApplyListInfo.members.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Award state is checked before store state; either one is enough.
    /// </summary>
    private bool GuildBattlePrompt()
    {
        if (GuildHasAwardPrompt() == true)
        {
            return true;
        }
        else 
        {
            if (GuildStorePrompt() == true)
            {
                return true;
            }
            return false;
        }
    }

    public bool GuildHasAwardPrompt()
    {
        if (mHasAward > 0)
        {
            return true;
        }

        return false;
    }

    public bool GuildStorePrompt()
    {
        // Needs all three: a positive store count, loaded lobby data, and permission entry 5; the
        // null check runs before the dictionary is read.
        if (mStore > 0 && lobbyGuildInfo != null && lobbyGuildInfo.tleaderPermissionDic[5u] == true)
        {
            return true;
        }
        return false;
    }

    public override void HandleMSG(INotification notification)
    {
        // A body that is null or not a NetEventData skips the whole switch without any
        // notification.
        NetEventData data = notification.Body as NetEventData;
        if(data!=null)
        switch (notification.ID)
        {
            case (int)ProtoMSG.MSG_ACK_LEAGUE_LIST:
                HandleGuildList(data);
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_CREATE:
				// Create acknowledgement: only success is forwarded, with no body; a failed create
				// produces nothing here.
				if(data.head.uMsgErrno == 0)
                {
					SendNotification((int)ProtoMSG.MSG_ACK_LEAGUE_CREATE);
				}
                break;
            case (int)ProtoMSG.MSG_ACK_PROLEAGUE_LIST:
                HandleProGuildList(data);
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_FIND:
                HandleFindGuidList(data);
                break;
            case (int)ProtoMSG.MSG_ACK_MAIN_LEAGUEINFO:
                HandleMainGuildInfo(data);
                break;
            case (int)ProtoMSG.MSG_ACK_LOBBYBODY_INFO:
                HandleLobbyGuildInfo(data);
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_MEMBERLIST:
                HandleGuildMemberList(data);
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_APPLYLIST:
                HandleGuildApplyList(data);
                // The prompt is recomputed after the apply list is stored, because GuildNewPrompt
                // counts its applicants.
                ShowGuildPrompt();
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_LOGLIST:
                HandleGuildLogList(data);
                break;
            case (int)ProtoMSG.MSG_ACK_USER_LEAGUE_APPLYLIST:
                HandleUserLeagueApplyList(data);
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_MEMBER_OP:
                HandleGuildMemberOP(data);
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_LEADER_OP:
                HandleGuildLeaderOP(data);
                break;
			case (int)ProtoMSG.MSG_ACK_LEAGUE_DONATE:
				HandleLeagueDonate(data);
				break;
            case (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_FLAG:
                HandleLeagueFlag(data);
                break;
            case (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_NAME:
                HandleLeagueName(data);
                break;
            case (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_BROAD:
                HandleLeagueBroad(data);
                break;
            case (int)ProtoMSG.MSG_ACK_ROLEFORM_INFO:
                HandleAckRolesFormInfo(data);
                break;
            case (int)ProtoMSG.MSG_NTY_ONLINE_STATUS:
                HandleMemberStatus(data);
                break;
            case (int)ProtoMSG.MSG_NTY_HAS_AWARD:
                // Server notice that award state changed: broadcast it first, then ask for the
                // actual values, which HandleHasAward stores.
                SendNotification((int)ProtoMSG.MSG_NTY_HAS_AWARD);
                SendReqHasAward();
                break;
            case (int)ProtoMSG.MSG_ACK_QUIT_GUILD:
                // Leaving the guild clears the chat proxy's guild notify list before the quit is
                // broadcast.
                ChatProxy chatProxy = (ChatProxy)Facade.RetrieveProxy(ChatProxy.NAME);
                chatProxy.RemovemGSTNotifyChatListAll();
                SendNotification((int)ProtoMSG.MSG_ACK_QUIT_GUILD);
                break;
            case (int)ProtoMSG.MSG_ACK_HAS_AWARD:
                HandleHasAward(data);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Stores award, store and countdown values, then asks for fresh lobby data and recomputes the
    /// prompt. That prompt still uses the old lobby data; HandleLobbyGuildInfo recomputes it once
    /// the lobby reply arrives. Last, it posts LEAGUEBATTLE_UPDATE.
    /// </summary>
    void HandleHasAward(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            
            NGAckHasAward sever = new NGAckHasAward();
            CommonFunc.ReadMSGByStream<NGAckHasAward>(sever, data.buf);     
           
            ChatProxy mChatProxy = (ChatProxy)Facade.RetrieveProxy(ChatProxy.NAME);
            // The server time at receipt is recorded next to the countdown so the two are kept as
            // a pair in the chat proxy.
            mChatProxy.mLeagueFightOpenMainLessTime = (uint)Game.GetTimeManager().serverTime;
            mChatProxy.mLeagueFightLessTime = (int)sever.dwOpenCountDown;

            mHasAward = sever.award;
            mStore = sever.store;
            dwOpenCountDown = sever.dwOpenCountDown;

            SendReqLobbyGuildInfo();

            ShowGuildPrompt();

            Facade.SendNotification((int)UpdateSystemNotifyID.LEAGUEBATTLE_UPDATE);
        }
    }

    /// <summary>
    /// For each user in the notice, scans every member of the current page and copies the user's
    /// count into the member's status byte. Only guildMemberPages is touched, and it must already
    /// be loaded. An empty user list sends no notification.
    /// </summary>
    void HandleMemberStatus(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGNtyOnlinStatus sever = new NGNtyOnlinStatus();
            CommonFunc.ReadMSGByStream<NGNtyOnlinStatus>(sever, data.buf);
            if (sever.users.Count > 0)
            {
                for (int j = 0; j < sever.users.Count; j++)
                {
                    for (int i = 0; i < guildMemberPages.data.Count; i++)
                    {
                        if (guildMemberPages.data[i].serverInfo.uid == sever.users[j].id)
                        {
                            // The count is narrowed to a byte; values above 255 keep only their
                            // low eight bits.
                            guildMemberPages.data[i].serverInfo.status = (byte)sever.users[j].count;
                        }
                    }
                }
                SendNotification((int)ProtoMSG.MSG_NTY_ONLINE_STATUS);
            }           
        }   
    }

    void HandleLeagueFlag(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            // The new shape comes from the stored request, not from the reply body, which is not
            // read.
            lobbyGuildInfo.serverInfo.leagueFlag.shape = flag.shape;
            SendNotification((int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_FLAG);
        }
    }

    void HandleLeagueName(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckChangeLeagueName server = new NGAckChangeLeagueName();
            CommonFunc.ReadMSGByStream<NGAckChangeLeagueName>(server, data.buf);
            lobbyGuildInfo.serverInfo.name = server.name;
            SendNotification((int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_NAME);
        }
    }

    void HandleLeagueBroad(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAcKLeagueSetBroad server = new NGAcKLeagueSetBroad();
            CommonFunc.ReadMSGByStream<NGAcKLeagueSetBroad>(server, data.buf);
            lobbyGuildInfo.serverInfo.broad = server.broad;
            SendNotification((int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_BROAD);

            // After the change is broadcast, the localized GuildLog16 text is also posted as a
            // guild log notice.
            Facade.SendNotification((int)UpdateSystemNotifyID.GUILD_LOG_NOTICE, string.Format(Game.GetLanguageByKey("GuildLog16")));
        }
    }

	/// <summary>
	/// Copies guild funds, exp, level, contribution and position into lobby data, and the gold and
	/// coin donation totals into main info. It then updates the local player's row on the current
	/// page with the same contribution and position. Lobby data, main info and a member page must
	/// all be loaded first.
	/// </summary>
	void HandleLeagueDonate(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGAckLeagueDonate server = new NGAckLeagueDonate();
			CommonFunc.ReadMSGByStream<NGAckLeagueDonate>(server, data.buf);
			lobbyGuildInfo.serverInfo.money = server.money;
			lobbyGuildInfo.serverInfo.exp = server.exp;
			lobbyGuildInfo.serverInfo.level = server.level;
			lobbyGuildInfo.serverInfo.gongExp = server.gong_Exp;
            lobbyGuildInfo.serverInfo.oposition = server.oposition;
			mainGuildInfo.donateGoldNum = server.goldSum;
			mainGuildInfo.donateCoinNum = server.coinSum;

			PlayerProxy playerproxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
			for (int i = 0; i < guildMemberPages.data.Count; i++)
			{
				if (guildMemberPages.data[i].serverInfo.uid == playerproxy.playerBaseInfo.userID)
				{
					guildMemberPages.data[i].serverInfo.contrib = server.gong_Exp;
                    guildMemberPages.data[i].serverInfo.oposition = server.oposition;
				}
			}
			SendNotification((int)ProtoMSG.MSG_ACK_LEAGUE_DONATE);
		}
	}

    /// <summary>
    /// Acts on two values. Value 2 (equal to Operation.Refuse, and listed as quit in
    /// SenReqGuildMemberOP's doc) drops lobby data and clears the chat guild notify list. Value 3
    /// (listed as claim award) asks for award state again. Every successful reply is forwarded with
    /// the decoded message.
    /// </summary>
    void HandleGuildMemberOP(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckLeagueMemberOP sever = new NGAckLeagueMemberOP();
            CommonFunc.ReadMSGByStream<NGAckLeagueMemberOP>(sever, data.buf);
            if (sever.operation == (int)Operation.Refuse)
            {
                lobbyGuildInfo = null;
                ChatProxy chatproxy = (ChatProxy)Facade.RetrieveProxy(ChatProxy.NAME);
                chatproxy.RemovemGSTNotifyChatListAll();
            }
			if (sever.operation == 3)
			{
				SendReqHasAward();
			}
            SendNotification((int)ProtoMSG.MSG_ACK_LEAGUE_MEMBER_OP, sever);
        }
    }



    /// <summary>
    /// Stores the operation in OPID and asks for award state for every value 1 to 7. The award
    /// reply requests lobby data, and the lobby reply then refetches lists by OPID. Accept and
    /// Refuse also recompute the prompt and post a localized log notice. Unknown values are only
    /// forwarded. The forwarded body is the raw operation byte.
    /// </summary>
    void HandleGuildLeaderOP(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckLeagueLeaderOP sever = new NGAckLeagueLeaderOP();
            CommonFunc.ReadMSGByStream<NGAckLeagueLeaderOP>(sever, data.buf);
            OPID = (Operation)sever.operation;
            switch ((Operation)sever.operation)
            {
                case Operation.Accept:
                    SendReqHasAward();
                    ShowGuildPrompt();                    
					CALNEREN.Patterns.Facade.Instance.SendNotification((int)UpdateSystemNotifyID.GUILD_LOG_NOTICE, Game.GetLanguageByKey("GuildUI000002"));
                    break;
                case Operation.Refuse:
                    SendReqHasAward();
                    ShowGuildPrompt();                    
					CALNEREN.Patterns.Facade.Instance.SendNotification((int)UpdateSystemNotifyID.GUILD_LOG_NOTICE, Game.GetLanguageByKey("GuildUI000001"));
                    break;
                case Operation.Kick:
                    SendReqHasAward();
                    break;
                case Operation.TempColonel:
                    SendReqHasAward();
                    break;
                case Operation.AssignColonel:
                    SendReqHasAward();
                    break;
                case Operation.JoinCondition:
                    SendReqHasAward();
                    break;
                case Operation.Notice:
                    SendReqHasAward();
                    break;
                default:
                    break;
            }
            SendNotification((int)ProtoMSG.MSG_ACK_LEAGUE_LEADER_OP, sever.operation);
        }
    }

    void HandleUserLeagueApplyList(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckApplyList sever = new NGAckApplyList();
            CommonFunc.ReadMSGByStream<NGAckApplyList>(sever, data.buf);
            // Replaces the list of guild IDs the player has applied to; nothing is merged with the
            // old list.
            applyGuildList = sever.applyList;
            SendNotification((int)ProtoMSG.MSG_ACK_USER_LEAGUE_APPLYLIST);
        }
    }

    void HandleGuildApplyList(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckLeagueApplyList sever = new NGAckLeagueApplyList();
            CommonFunc.ReadMSGByStream<NGAckLeagueApplyList>(sever, data.buf);
            // The whole reply is kept, since GuildNewPrompt reads its member count.
            guildApplyListInfo = sever;
            SendNotification((int)ProtoMSG.MSG_ACK_LEAGUE_APPLYLIST);
        }
    }

    void HandleGuildLogList(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckLeagueLogList sever = new NGAckLeagueLogList();
            CommonFunc.ReadMSGByStream<NGAckLeagueLogList>(sever, data.buf);
            SortGuildLog(sever);
            SendNotification((int)ProtoMSG.MSG_ACK_LEAGUE_LOGLIST);
        }
    }

    /// <summary>
    /// Wraps each wire log, sorts the list newest first, then groups it by day string into a fresh
    /// dictionary. Sorting first keeps each day's list newest first. No logs leaves an empty
    /// dictionary.
    /// </summary>
    void SortGuildLog(NGAckLeagueLogList msg)
    {
        List<LeagueLog> leagueLogList = new List<LeagueLog>();
        for (int i = 0; i < msg.logs.Count; i++)
        {
            LeagueLog log = new LeagueLog(msg.logs[i]);
            leagueLogList.Add(log);
        }
        leagueLogList.Sort(SortLog);
        leagueLogDic = new Dictionary<string, List<LeagueLog>>();
        for (int i = 0; i < leagueLogList.Count; i++)
        {
            if (leagueLogDic.ContainsKey(leagueLogList[i].day))
            {
                leagueLogDic[leagueLogList[i].day].Add(leagueLogList[i]);
            }
            else
            {
                leagueLogDic.Add(leagueLogList[i].day, new List<LeagueLog> { leagueLogList[i] });
            }
        }
    }

    /// <summary>
    /// Newest-first comparison through unsigned subtraction. Example: a.ctime 200, b.ctime 100
    /// gives 100 minus 200, which wraps to 4294967196 and casts to -100, so a goes first. With a at
    /// 100 and b at 200 the result is +100, so b goes first. This holds while the gap is under
    /// 2^31.
    /// </summary>
    int SortLog(LeagueLog a, LeagueLog b)
    {        
            return (int)(b.ctime - a.ctime);
    }

    /// <summary>
    /// Builds one page from the reply, flagging each member against lobby data. The page is stored
    /// under its number and made the current page, then broadcast with the page number.
    /// lobbyGuildInfo must be set; HandleLobbyGuildInfo asks for member lists only after assigning
    /// it. The two branches build the same object and differ only in indexer versus Add.
    /// </summary>
    void HandleGuildMemberList(NetEventData data)
    {
        if(data.head.uMsgErrno ==0)
        {
            NGAckLeagueMemberList replay = new NGAckLeagueMemberList();
            CommonFunc.ReadMSGByStream<NGAckLeagueMemberList>(replay, data.buf);
            if (guildMemberPagesDic.ContainsKey(replay.page))
            {
                GuildMemberInfo Info = new GuildMemberInfo();
                for (int i = 0; i < replay.members.Count; i++)
                {
                    GuildMemberInfo.GuildMemberData member = new GuildMemberInfo.GuildMemberData();
                    member.serverInfo = replay.members[i];
                    // Example: leaderID 1001 and member uid 1001 gives colonel true. The tleader
                    // and brainman checks run regardless, so one member can carry several flags.
                    if (lobbyGuildInfo.serverInfo.leaderID == replay.members[i].uid)
                    {
                        member.colonel = true;
                    }
                    else 
                    {
                        member.colonel = false;
                    }
                    member.tleader = false;
                    member.brainman = false;
                    // Linear search that stops at the first match; an empty list leaves the flag
                    // false.
                    for (int j = 0; j < lobbyGuildInfo.serverInfo.tleaders.Count; j++)
                    {
                        if (lobbyGuildInfo.serverInfo.tleaders[j] == replay.members[i].uid)
                        {
                            member.tleader = true;
                            break;
                        }
                    }

                    for (int j = 0; j < lobbyGuildInfo.serverInfo.brainmans.Count; j++)
                    {
                        if (lobbyGuildInfo.serverInfo.brainmans[j] == replay.members[i].uid)
                        {
                            member.brainman = true;
                            break;
                        }
                    }
                    Info.data.Add(member);
                }
                // Page metadata is copied straight from the reply.
                Info.page = replay.page;
                Info.totalPage = replay.totalPage;
                Info.version = replay.version;
                guildMemberPagesDic[replay.page] = Info;

                guildMemberPages = Info;

            }
            else
            {
                GuildMemberInfo Info = new GuildMemberInfo();
                for (int i = 0; i < replay.members.Count; i++)
                {
                    GuildMemberInfo.GuildMemberData member = new GuildMemberInfo.GuildMemberData();
                    member.serverInfo = replay.members[i];
                    if (lobbyGuildInfo.serverInfo.leaderID == replay.members[i].uid)
                    {
                        member.colonel = true;
                    }
                    else
                    {
                        member.colonel = false;
                    }
                    member.tleader = false;
                    member.brainman = false;
                    for (int j = 0; j < lobbyGuildInfo.serverInfo.tleaders.Count; j++)
                        {
                            if (lobbyGuildInfo.serverInfo.tleaders[j] == replay.members[i].uid)
                            {
                                member.tleader = true;
                                break;
                            }
                        }

                    for (int j = 0; j < lobbyGuildInfo.serverInfo.brainmans.Count; j++)
                        {
                            if (lobbyGuildInfo.serverInfo.brainmans[j] == replay.members[i].uid)
                            {
                                member.brainman = true;
                                break;
                            }
                        }
                    Info.data.Add(member);
                }
                Info.page = replay.page;
                Info.totalPage = replay.totalPage;
                Info.version = replay.version;
                guildMemberPagesDic.Add(replay.page, Info);

                guildMemberPages = Info;
            }

            SendNotification((int)ProtoMSG.MSG_ACK_LEAGUE_MEMBERLIST,replay.page);
        }
    }

    void HandleMainGuildInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckLeagueInfo sever = new NGAckLeagueInfo();
            CommonFunc.ReadMSGByStream<NGAckLeagueInfo>(sever, data.buf);
            mainGuildInfo = sever;
            SendNotification((int)ProtoMSG.MSG_ACK_MAIN_LEAGUEINFO);
        }      
    }

    void HandleLobbyGuildInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckLeagueLobbyInfo sever = new NGAckLeagueLobbyInfo();
            CommonFunc.ReadMSGByStream<NGAckLeagueLobbyInfo>(sever, data.buf);
            lobbyGuildInfo = new GuildLobbyData(sever);
            // OPID picks the follow-up requests. none gets page 0 of members plus the apply list.
            // Kick, TempColonel, AssignColonel and Accept get page 0 of members. Accept and Refuse
            // get the apply list, so Accept gets both. JoinCondition and Notice get neither.
            if (OPID == Operation.none)
            {
                SendReqGuildMemberList(0);
                SendReqGuildApplyList();
            }
            if (OPID == Operation.TempColonel ||
                OPID == Operation.AssignColonel ||
                OPID == Operation.Kick ||
                OPID == Operation.Accept)
            {
                SendReqGuildMemberList(0);
            }
            if (OPID == Operation.Accept ||
                OPID == Operation.Refuse)
            {
                SendReqGuildApplyList();
            }
            // Recomputed here because two prompt checks read permissions from the new lobby data.
            ShowGuildPrompt();
            SendNotification((int)ProtoMSG.MSG_ACK_LOBBYBODY_INFO);
        }
    }

    void HandleGuildList(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckLeagueList replay = new NGAckLeagueList();
            CommonFunc.ReadMSGByStream<NGAckLeagueList>(replay, data.buf);
            // The decoded list is not stored; only its page number goes out as the notification
            // body.
            SendNotification((int)ProtoMSG.MSG_ACK_LEAGUE_LIST,replay.page);
        }
    }

    void HandleProGuildList(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckProLeagueList replay = new NGAckProLeagueList();
            CommonFunc.ReadMSGByStream<NGAckProLeagueList>(replay, data.buf);
            proGuildList = replay;
            // The recommended list is kept, its version is sent on the next request, and the
            // player's own apply list is requested as well.
            SendReqUserLeagueApplyList();
            SendNotification((int)ProtoMSG.MSG_ACK_PROLEAGUE_LIST);
        }
    }

    void HandleFindGuidList(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckFindLeague replay = new NGAckFindLeague();
            CommonFunc.ReadMSGByStream<NGAckFindLeague>(replay, data.buf);
            // Nothing is cached; the decoded reply itself is the notification body.
            SendNotification((int)ProtoMSG.MSG_ACK_LEAGUE_FIND,replay);
        }
    }

    /// <summary>
    /// Handles only replies whose sessionId equals ArenaProxy.SESSIONID; others are dropped
    /// silently. Heroes with fashion id 0 take their tid instead. arenaApponent ends up as the last
    /// role in the list. With no roles it keeps its previous value, and the notification still goes
    /// out.
    /// </summary>
    void HandleAckRolesFormInfo(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
        {
            return;
        }

        NGAckRolesFormInfo ack = new NGAckRolesFormInfo();
        CommonFunc.ReadMSGByStream<NGAckRolesFormInfo>(ack, data.buf);

        if (ack.sessionId == ArenaProxy.SESSIONID)
        {
            if (ack.roles.Count >  0)
            {
                this.arenaApponent = new NGTRoleFormInfo();
                for (int r = 0; r < ack.roles.Count; r++)
                {
                    for (int i = 0; i < ack.roles[r].heros.Count; i++)
                    {
                        if (ack.roles[r].heros[i].dwFashionId == 0)
                        {
                            ack.roles[r].heros[i].dwFashionId = ack.roles[r].heros[i].tid;
                        }
                    }
                    this.arenaApponent = ack.roles[r];
                }
            }
            

            SendNotification((int)ProtoMSG.MSG_ACK_AREA_APPONENT);
            return;
        }
    }

    //请求军团列表信息
    public void SendReqGuildList(UInt32 page)
    {
        NGReqLeagueList message = new NGReqLeagueList();
        message.page = page;
        // Sends the cached version for this page, or 0 when the page has no cached entry.
        if (guildPages.ContainsKey(page))
        {
            message.version = guildPages[page].version;
        }
        else
        {
            message.version = 0;
        }

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqLeagueList>(message);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_LEAGUE_LIST);
        ms = null;
        message = null;
    }

    //修改军团名称
    public void SendReqChangeLeagueName(string name)
    {
        NGReqChangeLeagueName message = new NGReqChangeLeagueName();
        message.broad = name;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqChangeLeagueName>(message);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_CHANGE_LEAGUE_NAME);
        ms = null;
        message = null;
    }

    public void SendReqWatchOnlineStatus(byte state)
    {
        NGReqWatchOnlinStatus message = new NGReqWatchOnlinStatus();
        message.state = state;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqWatchOnlinStatus>(message);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_WATCH_ONLINESTATUS);
        ms = null;
        message = null;
    }

    //修改军团旗帜
    public void SendReqChangeLeagueFlag(NGReqChangeLeagueFlag flag)
    {
        // Kept so HandleLeagueFlag can apply the shape once the server accepts it.
        this.flag = flag;
        NGReqChangeLeagueFlag message = new NGReqChangeLeagueFlag();
        message = flag;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqChangeLeagueFlag>(message);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_CHANGE_LEAGUE_FLAG);
        ms = null;
        message = null;
    }

    //创建军团
    public void SendReqCreateGuild(string name, byte autoAgree, NGTLeagueFlag flag)
    {
        NGReqCreateLeague message = new NGReqCreateLeague();
        message.name = name;
        message.autoAgree = autoAgree;
        message.flag = flag;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqCreateLeague>(message);

        Game.GetNetManager().Buff2HexText(ms.GetBuffer());
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_LEAGUE_CREATE);
        ms = null;
        message = null;
    }

    //请求推荐军团列表
    public void SendReqProGuildList()
    {
        NGReqProLeagueList message = new NGReqProLeagueList();
        if (proGuildList != null)
        {
            message.version = proGuildList.version;
        }

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqProLeagueList>(message);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_PROLEAGUE_LIST);
        ms = null;
        message = null;
    }

    //请求搜索军团列表
    public void SendReqFindGuild(string name)
    {
        NGReqFindLeague message = new NGReqFindLeague();
        message.name = name;

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqFindLeague>(message);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_LEAGUE_FIND);
        ms = null;
        message = null;
    }

    //请求军团详情
    public void SendReqMainGuildInfo()
    {
        // Requests with no body pass a null stream; the reply arrives later through HandleMSG.
        Game.GetNetManager().SendProtocolToGS(null, (int)ProtoMSG.MSG_REQ_MAIN_LEAGUEINFO);
    }


    //请求是否可以领奖
	public void SendReqHasAward()
	{
		// Its reply is handled by HandleHasAward, which in turn requests lobby data.
		Game.GetNetManager().SendProtocolToGS(null, (int)ProtoMSG.MSG_REQ_HAS_AWARD);
	}

    //请求banner页面数据
    public void SendReqLobbyGuildInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)ProtoMSG.MSG_REQ_LOBBYBODY_INFO);
    }

    //请求军团成员列表
    public void SendReqGuildMemberList(uint page)
    {
        NGReqLeagueMemberList message = new NGReqLeagueMemberList();
        message.page = page;
        // The version is looked up in guildPages by page number, and is 0 when that page is
        // absent.
        if (guildPages.ContainsKey(page))
        {
            message.version = guildPages[page].version;
        }
        else
        {
            message.version = 0; 
        }
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqLeagueMemberList>(message);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_LEAGUE_MEMBERLIST);
        ms = null;
        message = null;
    }
    //军团请求审批列表
    public void SendReqGuildApplyList()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)ProtoMSG.MSG_REQ_LEAGUE_APPLYLIST);
    }

    //军团日志
    public void SendReqLeagueLogList()
    {
        NGReqLeagueLogList message = new NGReqLeagueLogList();
        // Sends the stored log list's version, or 0 when none is stored.
        if (guildLogListInfo != null)
        {
            message.version = guildLogListInfo.version;
        }
        else
        {
            message.version = 0;
        }
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqLeagueLogList>(message);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_LEAGUE_LOGLIST);
        ms = null;
        message = null;
    }

    //玩家已申请列表
    public void SendReqUserLeagueApplyList()
    {        
        Game.GetNetManager().SendProtocolToGS(null, (int)ProtoMSG.MSG_REQ_USER_LEAGUE_APPLYLIST);
    }

    /// <summary>
    /// 军团成员操作
    /// </summary>
    /// <param name="guildID">军团ID</param>
    /// <param name="op">1-申请，2-退出，3-领奖</param>
    public void SenReqGuildMemberOP(uint guildID, byte op)
    {
        NGReqLeagueMemberOP message = new NGReqLeagueMemberOP();
        message.leagueID = guildID;
        message.operation = op;

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqLeagueMemberOP>(message);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_LEAGUE_MEMBER_OP);
        ms = null;
        message = null;
    }

    /// <param name="op">1:approve,2:refuse,3:kick,4:tempColonel,5:assignColonel,6:joinCondition,7:notice</param>
    public void SenReqGuildLeaderOP(uint uid, Operation op, NGTCondition condition = null, byte autoAgree = 0, byte reason = 0, LegionOperation rights = 0)
    {
        NGReqLeagueLeaderOP message = new NGReqLeagueLeaderOP();
        message.uid = uid;
        // Rights are cast to a byte; the default 0 is repeal.
        message.rights = (byte)rights;

        message.condition = condition;
        // With no condition given, the guild's current battle-power and level bounds are copied
        // from lobby data and resent, so lobbyGuildInfo must be loaded.
        if (condition == null)
        {
            message.condition = new NGTCondition();
            message.condition.battle_power = lobbyGuildInfo.serverInfo.condition.battle_power;
            message.condition.lmax = lobbyGuildInfo.serverInfo.condition.lmax;
            message.condition.lmin = lobbyGuildInfo.serverInfo.condition.lmin;
        }
        message.operation = (byte)op;
        message.autoAgree = autoAgree;
        message.reason = reason;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqLeagueLeaderOP>(message);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_LEAGUE_LEADER_OP);
        ms = null;
        message = null;
    }

	public void SendReqLeagueDonate(byte type)
	{
		NGReqLeagueDonate message = new NGReqLeagueDonate();
		// The donation type byte goes to the server unchanged.
		message.type = type;
		MemoryStream ms = CommonFunc.GetMSGStream<NGReqLeagueDonate>(message);
		Game.GetNetManager().SendProtocolToGS(ms, (int)ProtoMSG.MSG_REQ_LEAGUE_DONATE);
		ms = null;
		message = null;
	}

    /// <summary>
    /// One page of guild members plus the page number, page count and version from the reply that
    /// built it.
    /// </summary>
    public class GuildMemberInfo
    {
        public class GuildMemberData
        {
            /// <summary>
            /// Wire record for the member; status, contribution and position are patched in place
            /// by later handlers.
            /// </summary>
            public NGTLeagueMember serverInfo;
            public bool colonel;//true:代表是军团长
            public bool tleader;//总监
            public bool brainman;//参谋
        }

        public uint page = 0;
        public uint totalPage = 0;
        public List<GuildMemberData> data = new List<GuildMemberData>();
        public ulong version = 0;
    }

    /// <summary>
    /// Sent as a byte by SenReqGuildLeaderOP and read back from leader acknowledgements; none is
    /// only OPID's starting value.
    /// </summary>
    public enum Operation
    {
        none = 0,
        Accept = 1,
        Refuse = 2,
        Kick = 3,
        TempColonel = 4,
        AssignColonel = 5,
        JoinCondition = 6,
        Notice = 7,
    }

    /// <summary>
    /// Sent as the rights byte in leader operations.
    /// </summary>
    public enum LegionOperation
    {
        repeal = 0,
        brainman = 1,
        tleader = 2,
        tleadermain = 3,
    }

    public class LeagueLog
    {
        public UInt32 uid;
        public string name;
        public UInt32 type;
        public UInt32 params1;
        public UInt32 params2;
        public UInt32 params3;
        public UInt32 params4;
        public UInt32 ctime;
        public string day;

        /// <summary>
        /// Copies the wire fields. day is the long-date text of the server time converted by
        /// CommonDefine.SeverTimeCDate. It depends on the current culture and is the grouping key
        /// in SortGuildLog.
        /// </summary>
        public LeagueLog(NGTLeagueLog data)
        {
            this.uid = data.uid;
            this.name = data.name;
            this.type = data.type;
            this.params1 = data.params1;
            this.params2 = data.params2;
            this.params3 = data.params3;
            this.params4 = data.params4;
            this.ctime = data.ctime;
            System.DateTime bTime = CommonDefine.SeverTimeCDate(this.ctime);
            this.day = bTime.ToLongDateString().ToString();
        }

		/// <summary>
		/// Leaves every field at its default, including a null day.
		/// </summary>
		public LeagueLog(){}
    }


}
