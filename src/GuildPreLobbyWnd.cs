/*
 * Routes GuildProxy's guild replies to the hall component. OnOpen takes the component from the
 * window root, and HandleNotification then picks the component call by notification id. Most cases
 * read the reply from GuildProxy's fields, but the member page, the leader operation and the
 * member operation come in the notification body. A quit, or the one member operation the code
 * checks, closes the hall instead of redrawing it.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

/// <summary>
/// Guild hall. The component asks for the guild info, members and applications when it starts;
/// GuildProxy's replies fill the hall, member list, donation, log and settings.
/// </summary>
public class GuildPreLobbyWnd : BaseWnd
{
    public static string NAME = "GuildPreLobbyWnd";

    private NewGuildPreLobbyComponent mGuildPreLobbyComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)ProtoMSG.MSG_ACK_LOBBYBODY_INFO,
        (int)ProtoMSG.MSG_ACK_LEAGUE_MEMBERLIST,
        (int)ProtoMSG.MSG_ACK_LEAGUE_APPLYLIST,
        (int)ProtoMSG.MSG_ACK_LEAGUE_DONATE,
        (int)ProtoMSG.MSG_ACK_LEAGUE_LOGLIST,
        (int)ProtoMSG.MSG_ACK_LEAGUE_LEADER_OP,
        (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_NAME,
        (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_BROAD,
        (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_FLAG,
        (int)ProtoMSG.MSG_NTY_HAS_AWARD,
        (int)ProtoMSG.MSG_ACK_LEAGUE_MEMBER_OP,
        (int)ProtoMSG.MSG_ACK_QUIT_GUILD,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Replies that arrive before OnOpen has found the component are dropped, not queued.
        if (mGuildPreLobbyComp == null)
            return;

        GuildProxy guildProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        switch (notification.ID)
        {
            case (int)ProtoMSG.MSG_ACK_LOBBYBODY_INFO:
                // The hall info, donation, name, notice board and flag replies all pass the whole
                // lobbyGuildInfo, not just the field that changed.
                mGuildPreLobbyComp.ServerGuildData(guildProxy.lobbyGuildInfo);
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_MEMBERLIST:
                // The body holds the page number, and only a page the proxy has stored is shown.
                // An unknown page leaves the list as it was: body 3 with pages 1 and 2 stored
                // draws nothing.
                uint page = System.Convert.ToUInt32(notification.Body);
                if (guildProxy.guildMemberPagesDic.ContainsKey(page))
                {
                    mGuildPreLobbyComp.ServerGuildMemberList(guildProxy.guildMemberPagesDic[page]);
                }
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_APPLYLIST:
                mGuildPreLobbyComp.ServerGuildApplyList(guildProxy.guildApplyListInfo.members);
                // The application list and the award notice both end in ShowPrompt, which redraws
                // the hall's prompt.
                mGuildPreLobbyComp.ShowPrompt();
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_DONATE:
                mGuildPreLobbyComp.ServerDonate(guildProxy.lobbyGuildInfo);
                // The donation buttons, turned off while the request was out, take taps again.
                mGuildPreLobbyComp.donateWnd.BtnBoxCollider(true);
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_LOGLIST:
                mGuildPreLobbyComp.ServerGuildLog(guildProxy.leagueLogDic);
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_LEADER_OP:
                // The body carries the operation that was done. Only AssignColonel and
                // JoinCondition redraw anything; any other operation is ignored here.
                int operation = System.Convert.ToInt32(notification.Body);
                if (operation == (int)GuildProxy.Operation.AssignColonel)
                {
                    mGuildPreLobbyComp.ServerGuildTransfer();
                }
                else if (operation == (int)GuildProxy.Operation.JoinCondition)
                {
                    mGuildPreLobbyComp.ServerGuildSetting(guildProxy.lobbyGuildInfo);
                }
                break;
            case (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_NAME:
                mGuildPreLobbyComp.ServerGuildName(guildProxy.lobbyGuildInfo);
                break;
            case (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_BROAD:
                mGuildPreLobbyComp.ServerGuildBroad(guildProxy.lobbyGuildInfo);
                break;
            case (int)ProtoMSG.MSG_ACK_CHANGE_LEAGUE_FLAG:
                mGuildPreLobbyComp.ServerGuildFlag(guildProxy.lobbyGuildInfo);
                break;
            case (int)ProtoMSG.MSG_NTY_HAS_AWARD:
                mGuildPreLobbyComp.ShowPrompt();
                break;
            case (int)ProtoMSG.MSG_ACK_LEAGUE_MEMBER_OP:
                // Operation 2 is leaving the guild, after which the hall has nothing to show.
                if (((NGAckLeagueMemberOP)notification.Body).operation == (int)GuildProxy.Operation.Refuse)
                {
                    Game.GetUIManager().CloseWnd(NAME, false);
                }
                break;
            case (int)ProtoMSG.MSG_ACK_QUIT_GUILD:
                // Leaving the guild closes the hall; nothing is redrawn first.
                Game.GetUIManager().CloseWnd(NAME, false);
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Until this runs, mGuildPreLobbyComp is null and HandleNotification returns early.
        mGuildPreLobbyComp = WndRootGameobject.GetComponent<NewGuildPreLobbyComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
