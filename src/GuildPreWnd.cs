/*
 * Shows the no-guild screen through GuildPreWndComponent and routes server replies and the flag
 * picker's choice into it. OnOpen fetches the component and shows it. HandleNotification then
 * picks one branch per message id: it redraws the suggested guilds from GuildProxy, shows search
 * or rank results, updates the create flag, or, on a create reply, closes itself before opening
 * GuildPreLobbyWnd.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

/// <summary>
/// Guild choice window for a player without a guild: suggested and found guilds, the guild rank
/// list and guild creation. Creating a guild goes on to the guild hall.
/// </summary>
public class GuildPreWnd : BaseWnd
{
    public static string NAME = "GuildPreWnd";

    //军团旗帜选择（GuildFlagEditWnd），消息体为旗帜序号的字符串
    private const int MSG_GUILD_FLAG_SELECT = 1179652;

    private GuildPreWndComponent mGuildPreWndComp;
    /// <summary>
    /// ListNotificationInterests returns this list, so each id handled below needs an entry here.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        (int)ProtoMSG.MSG_ACK_PROLEAGUE_LIST,
        (int)ProtoMSG.MSG_ACK_USER_LEAGUE_APPLYLIST,
        (int)ProtoMSG.MSG_ACK_LEAGUE_FIND,
        (int)ProtoMSG.MSG_ACK_LEAGUE_CREATE,
        (int)ServiceEvent.NG_REQ_RANK_SUCCESS,
        MSG_GUILD_FLAG_SELECT,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Messages that arrive before OnOpen has set the component are dropped, not queued.
        if (mGuildPreWndComp == null)
            return;

        GuildProxy guildProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        if (notification.ID == (int)ProtoMSG.MSG_ACK_PROLEAGUE_LIST
            || notification.ID == (int)ProtoMSG.MSG_ACK_USER_LEAGUE_APPLYLIST)
        {
            // The applied marks come with the second reply, so the list is drawn again then.
            if (guildProxy.proGuildList != null)
            {
                mGuildPreWndComp.ShowProGuildList(guildProxy.proGuildList);
            }
        }
        else if (notification.ID == (int)ProtoMSG.MSG_ACK_LEAGUE_FIND)
        {
            mGuildPreWndComp.ShowGuildFind((NGAckFindLeague)notification.Body);
        }
        else if (notification.ID == (int)ServiceEvent.NG_REQ_RANK_SUCCESS)
        {
            mGuildPreWndComp.ReturnAckRankList();
        }
        else if (notification.ID == MSG_GUILD_FLAG_SELECT)
        {
            // The body must be a digit string such as "3", which sets flag 3; any other text makes
            // int.Parse throw.
            mGuildPreWndComp.UpdateCreateFlagIcon(int.Parse((string)notification.Body));
        }
        else if (notification.ID == (int)ProtoMSG.MSG_ACK_LEAGUE_CREATE)
        {
            // The window closes itself first, then the lobby opens on the top layer.
            Game.GetUIManager().CloseWnd(NAME, false);
            Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mGuildPreWndComp = WndRootGameobject.GetComponent<GuildPreWndComponent>();
        mGuildPreWndComp.Show();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
