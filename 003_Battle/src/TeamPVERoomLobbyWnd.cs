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
    /// This list is never assigned, so ListNotificationInterests returns null.
    /// </summary>
    List<int> mListNotification ;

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

        // Every case uses tPVECom, so a notification arriving before OnOpen finds the component
        // will throw.
        switch ((UI_Event_Enum)notification.ID)
        {
            case UI_Event_Enum.TEAM_PVE_ROOM_OPEN_ROOM://打开房间
                tPVECom.RefreshRoomList();
                break;
            case UI_Event_Enum.TEAM_PVE_CHALLENGE_INFO://挑战信息
            case UI_Event_Enum.TEAM_PVE_LIVE_STATE_INFO://活动状态 
            case UI_Event_Enum.TEAM_PVE_GET_REWARDS://获取奖励   
                tPVECom.ShowAwardBtn();//如果能够领取奖励，图标特效
                break;
            // The time is corrected first so the room list and boss display use the adjusted
            // clock.
            case UI_Event_Enum.TEAM_PVE_TIME_SET://时间确定
                //本地倒数器已经启动，需要修正本地时间
                tPVECom.RefreshTime();

                //刷新房间列表
                tPVECom.RefreshRoomList();

                //Boss显示
                tPVECom.RefreshBoss();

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
