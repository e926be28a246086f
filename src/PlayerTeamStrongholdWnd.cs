using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Team stronghold (team challenge room) window, opened by TeamStrongholdScene when its level is
/// in. The room changes that PlayerTeamChallenge announces redraw the members, monsters and
/// rewards.
/// </summary>
public class PlayerTeamStrongholdWnd : BaseWnd
{
    public static string NAME = "PlayerTeamStrongholdWnd";

    private HRSceneTeamStrongholdWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)NotifyID.TEAMSTRONGHOLD_UPDATE,
        2097190,
        2097191,
        2097192,
        2097193,
        2097200,
        2097201,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mMainSceneWndComp == null)
            return;

        if (notification.ID == (int)NotifyID.TEAMSTRONGHOLD_UPDATE)
        {
            // The room info came before the scene; the view builds once it has found the scene.
            mMainSceneWndComp.AckRoomInfo();
        }
        else if (notification.ID == 2097190)//锁定或释放目标，消息体为怪物序号
        {
            mMainSceneWndComp.TeamMonsterRefresh((int)notification.Body);
        }
        else if (notification.ID == 2097191)//成员加入、离开或被踢
        {
            mMainSceneWndComp.TeamPlayerDataRefresh();
        }
        else if (notification.ID == 2097192 || notification.ID == 2097201)//成员状态变化
        {
            mMainSceneWndComp.TeamPlayerRefresh();
        }
        else if (notification.ID == 2097193)//重置房间
        {
            mMainSceneWndComp.TeamRoomReset();
        }
        else if (notification.ID == 2097200)//通关奖励
        {
            mMainSceneWndComp.TeamRoomAward();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTeamStrongholdWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
