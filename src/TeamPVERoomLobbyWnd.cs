using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Co-op boss lobby. It routes room, challenge and timer notifications to the lobby component.
/// </summary>
public class TeamPVERoomLobbyWnd : BaseWnd
{
    public TeamPVELobbyComponent tPVECom = null;
    public static string NAME = "TeamPVERoomLobbyWnd";

    /// <summary>
    /// The replies TeamPVEProxy announces (under MsgCSId) that change the lobby: the room list and
    /// summary, the basic info (announced as GG_ACK_ROOMCREATE) and the award claim.
    /// </summary>
    List<int> mListNotification = new List<int>
    {
        MsgCSId.GG_ACK_ROOMLIST, MsgCSId.GG_ACK_ROOMSUMMARY, MsgCSId.GG_ACK_ROOMCREATE, MsgCSId.GG_ACK_GETAWARD,
    };

    public TeamPVERoomLobbyWnd():base(NAME)
    {

    }
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (tPVECom == null)
            return;
        switch (notification.ID)
        {
            case MsgCSId.GG_ACK_ROOMLIST://打开房间
            case MsgCSId.GG_ACK_ROOMSUMMARY:
                tPVECom.RefreshRoomList();
                break;
            case MsgCSId.GG_ACK_GETAWARD://获取奖励
                tPVECom.ShowAwardBtn();//如果能够领取奖励，图标特效
                break;
            // The basic info reply (time, boss) is announced as GG_ACK_ROOMCREATE. The time is
            // corrected first so the room list and boss display use the adjusted clock.
            case MsgCSId.GG_ACK_ROOMCREATE://时间确定
                tPVECom.RefreshTime();
                tPVECom.RefreshRoomList();
                tPVECom.RefreshBoss();
                tPVECom.ShowAwardBtn();
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        tPVECom = WndRootGameobject.GetComponent<TeamPVELobbyComponent>();
        if (tPVECom != null)
        {
            this.WndRootGameobject.gameObject.SetActive(true);
            tPVECom.Init();
        }
    }


    public override void OnRefresh()
    {
        base.OnRefresh();
    }

}
