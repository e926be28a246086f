/*
 * Opens the team PVE rewards window. On open it calls SetNoFirstAward on TeamPVEProxy's
 * TeamChallenge, plays UI sound 1017 and refreshes the component's reward panel. While the window
 * is open, a GG_ACK_GETAWARD reply plays the component's claim animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class TeamPVERewardsWnd : BaseWnd
{
    public TeamPVERewardsWndComponent mTeamPVERewardsWndComponent = null;
    public static string NAME = "TeamPVERewardsWnd";

    /// <summary>
    /// Notification ids this window listens for.
    /// </summary>
    List<int> mListNotification = new List<int> { MsgCSId.GG_ACK_GETAWARD };

    public TeamPVERewardsWnd():base(NAME)
    {

    }
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        //领取奖励的返回，显示领取动画
        if (WndRootGameobject != null && notification.ID == MsgCSId.GG_ACK_GETAWARD)
        {
            mTeamPVERewardsWndComponent.ShowGetRewardAnim();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTeamPVERewardsWndComponent = WndRootGameobject.GetComponent<TeamPVERewardsWndComponent>();
        if (mTeamPVERewardsWndComponent != null)
        {
            // The proxy call, the sound and the refresh all happen only when the root object has a
            // TeamPVERewardsWndComponent.
            TeamPVEProxy teamPVIProxy = base.Facade.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
            //将第一通关设置为false
            teamPVIProxy.TeamChallenge.SetNoFirstAward();

            Game.GetAudioManager().PlayUIAudio(1017);
            mTeamPVERewardsWndComponent.gameObject.SetActive(true);
            mTeamPVERewardsWndComponent.refreshRewardsPanel();
        }
    }
    protected override void OnClose()
    {
        base.OnClose();


    }

}
