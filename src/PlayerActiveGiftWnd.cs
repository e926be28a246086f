/*
 * Window wrapper for the active-gift screen. OnOpen takes the HRSceneActiveGiftWndComponent from
 * the window root, the can-get-gift notification reloads that component's props list, and the
 * claim action is forwarded to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerActiveGiftWnd : BaseWnd
{
    public static string NAME = "PlayerActiveGiftWnd";
    public bool mLogSign = false;

    private HRSceneActiveGiftWndComponent mMainSceneWndComp = null;
    /// <summary>
    /// The id HandleNotification answers: the online gifts' info come.
    /// </summary>
    List<int> mListNotification = new List<int> { NotificationDefine.NOTIFICATION_ACTIVE_CAN_GET_GIFT };

    public override IList<int> ListNotificationInterests() { return mListNotification; }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == NotificationDefine.NOTIFICATION_ACTIVE_CAN_GET_GIFT)
        {
            // A notification that comes before OnOpen has found the component is ignored.
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.InitPropsList();
            }
        }
    }

    public void OnClickgetReward()
    {
        // Hands DealClickUIButton a new, empty object named BtnGetGift; OnOpen must have run
        // first, as the component is used without a null check.
        GameObject myTempObject = new GameObject();
        myTempObject.name = "BtnGetGift";
        mMainSceneWndComp.DealClickUIButton(myTempObject);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneActiveGiftWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }
}
