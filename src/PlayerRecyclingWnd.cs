/*
 * Recycling window that forwards sell, recycle, bag, gold and navigation notifications to its
 * scene component. The component is fetched in OnOpen and every handler branch dereferences it, so
 * a subscribed notification must not arrive before the window has opened.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerRecyclingWnd : BaseWnd
{
    public static string NAME = "PlayerRecyclingWnd";
    public  bool mLogSign = false;
    HRSceneRecyclingWndComponent mMainSceneWndComp;
    /// <summary>
    /// The subscribed IDs mix service events, UI signals, message IDs and protocol IDs, all cast to
    /// int. Any ID added here also needs a branch in HandleNotification, or it is received and
    /// ignored.
    /// </summary>
    List<int> mListNotification = new List<int>() 
    { 
        (int)ServiceEvent.NG_REQ_SELLITEM_SUCCESS, (int)ServiceEvent.NG_REQ_SELLHERO_SUCCESS,
        (int)UiNotificationDefine.HR_Notification_AckEquipRecycle, (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO,
        (int)EC2GProtocalID.E_BAG_LIST,
        (int)UiNotificationDefine.HR_WndSignalSonWndComponent_ReturnToFatherWnd, (int)UiNotificationDefine.HR_WndSignalSonWndComponent_ReturnToFatherWnd1,
        (int)UiNotificationDefine.Notification_RefreshMoneyAni, (int)UiNotificationDefine.Notification_HR_Ani_QuickTip_Open,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    /// <summary>
    /// The else-if chain sends each ID to at most one branch. The base handler always runs first.
    /// </summary>
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == (int)UiNotificationDefine.HR_WndSignalSonWndComponent_ReturnToFatherWnd)
        {
            // The two return-to-parent signals differ only in the argument: 2 for the first
            // signal, 1 for the second.
            mMainSceneWndComp.OnClickRecyclingBack(2);
        }
        else if (notification.ID == (int)UiNotificationDefine.HR_WndSignalSonWndComponent_ReturnToFatherWnd1)
        {
            mMainSceneWndComp.OnClickRecyclingBack(1);
        }
        else if (notification.ID == (int)UiNotificationDefine.HR_Notification_AckEquipRecycle)
        {
            mMainSceneWndComp.AckEquipRecycle();
        }
        else if (notification.ID == (int)UiNotificationDefine.Notification_RefreshMoneyAni
            || notification.ID == (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO)
        {
            mMainSceneWndComp.RefreshGolds();
        }
        else if (notification.ID == (int)ServiceEvent.NG_REQ_SELLITEM_SUCCESS
            || notification.ID == (int)ServiceEvent.NG_REQ_SELLHERO_SUCCESS)
        {
            mMainSceneWndComp.AckRecycling();
        }
        else if (notification.ID == (int)EC2GProtocalID.E_BAG_LIST)
        {
            mMainSceneWndComp.RefreshList();
        }
        else if (notification.ID == (int)UiNotificationDefine.Notification_HR_Ani_QuickTip_Open)
        {
            // Opening the quick tip animation hides the band object exposed by the component.
            mMainSceneWndComp.mBigBlackBand.SetActive(false);
        }
    }


    protected override void OnOpen(System.Object transData)
    {
        base.OnOpen(transData);
        // Every handler branch depends on this assignment.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneRecyclingWndComponent>();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    void AddEventListener()
    {
    }
}
