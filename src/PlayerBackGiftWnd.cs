/*
 * Window wrapper for the returning-player gift screen. OnOpen takes the
 * HRSceneBackGiftWndComponent from the window root. HandleNotification passes the two gift
 * notifications to that component and answers a role level-up by opening the upgrade window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerBackGiftWnd : BaseWnd
{
    public static string NAME = "PlayerBackGiftWnd";
    public bool mLogSign = false;

    private HRSceneBackGiftWndComponent mMainSceneWndComp = null;
    /// <summary>
    /// The ids HandleNotification answers: the gifts' info, a claim of all, the role levelling up.
    /// </summary>
    List<int> mListNotification = new List<int> { NotificationDefine.NOTIFICATION_RETURN_CAN_GET_GIFT,
        NotificationDefine.NOTIFICATION_RETURN_CAN_YES_ALL_GET_GIFT, NotificationDefine.NOTIFICATION_ROLE_UP };

    /// <summary>
    /// Returns the same list on each call, so the three ids listed above are the only ones this
    /// window is sent.
    /// </summary>
    public override IList<int> ListNotificationInterests() { return mListNotification; }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        // The two gift branches call the component without a null check, so they need OnOpen to
        // have run.
        if (notification.ID == NotificationDefine.NOTIFICATION_RETURN_CAN_GET_GIFT)
        {
            mMainSceneWndComp.RetrunAckBackGift();
        }
        else if (notification.ID == NotificationDefine.NOTIFICATION_RETURN_CAN_YES_ALL_GET_GIFT)
        {
            mMainSceneWndComp.RetrunAckOPBackAll();
        }
        else if (notification.ID == NotificationDefine.NOTIFICATION_ROLE_UP)
        {
            // Builds player-type upgrade data from the proxy's playerLvUpData and opens UpgradeWnd
            // with it on EUILayer.MaxLayer, above the other windows.
            PlayerLvUpProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
            PlayerLvUpProxy.UpgradeData myData = new PlayerLvUpProxy.UpgradeData();
            myData.typeWnd = UI_UpgradeWnd.TypeWnd.Player;
            myData.playerLv = proxy.playerLvUpData;
            Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, myData, EUILayer.MaxLayer);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneBackGiftWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }
}
