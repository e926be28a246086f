/*
 * Window wrapper for the world boss screen. It subscribes to seven world boss notification IDs and
 * forwards each one to the matching method of the HRSceneWorldBossWndComponent on its root object.
 * OnOpen fetches that component, and every forward relies on it.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
public class PlayerWorldBossWnd : BaseWnd
{
    public static string NAME = "PlayerWorldBossWnd";
    public bool mLogSign;
    public static bool isOpenChat = false;
    private HRSceneWorldBossWndComponent mMainSceneWndComp;
    /// <summary>
    /// The notification IDs this window listens for; every entry has a branch in
    /// HandleNotification.
    /// </summary>
    private List<int> mListNotification = new List<int>
    {
        NotificationDefine.ACK_WBOSS_BASE_INFO, NotificationDefine.NTY_WBOSS_BORN,
        NotificationDefine.ACK_FIGHT_WBOSS_BATTLE_GROUND, NotificationDefine.ACK_FIGHT_WBOSS_BATTLE_COMMIT,
        NotificationDefine.ACK_WBSS_DAMANGE_RANK, NotificationDefine.ACK_WBSS_REWARD,
        NotificationDefine.ACK_WBSS_BUY_FIGHT_TIMES,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        // The base handler runs first for every notification, then the ID picks one component
        // method.
        base.HandleNotification(notification);
        if (notification.ID == NotificationDefine.ACK_WBOSS_BASE_INFO)
        {
            mMainSceneWndComp.AckWBossBaseInfo();
        }
        else if (notification.ID == NotificationDefine.NTY_WBOSS_BORN)
        {
            mMainSceneWndComp.NtyBossBorn();
        }
        else if (notification.ID == NotificationDefine.ACK_FIGHT_WBOSS_BATTLE_GROUND)
        {
            mMainSceneWndComp.AckFightwbossBattleGround();
        }
        else if (notification.ID == NotificationDefine.ACK_FIGHT_WBOSS_BATTLE_COMMIT)
        {
            mMainSceneWndComp.AckFightwbossBattleCommit();
        }
        else if (notification.ID == NotificationDefine.ACK_WBSS_DAMANGE_RANK)
        {
            mMainSceneWndComp.AckWBSSDamangeRank();
        }
        else if (notification.ID == NotificationDefine.ACK_WBSS_REWARD)
        {
            mMainSceneWndComp.AckWBSSReward();
        }
        else if (notification.ID == NotificationDefine.ACK_WBSS_BUY_FIGHT_TIMES)
        {
            mMainSceneWndComp.AckWBSSBuyFightTimes();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Cached here and used by every forward in HandleNotification.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneWorldBossWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }
}
