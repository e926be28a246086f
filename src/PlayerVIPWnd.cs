using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// VIP window: the VIP pages with their gift packs and, when VIPProxy.mPanelRechargeSign is set,
/// the recharge panel. transData is the VIP level whose page shows first (the player's own level
/// when absent). The component asks for the gift list and pay status when it starts.
/// </summary>
public class PlayerVIPWnd : BaseWnd
{
    public static string NAME = "PlayerVIPWnd";

    /// <summary>
    /// The player's VIP level as last shown or reported.
    /// </summary>
    public static int mVIPType = 0;

    private HRSceneVIPWndComponent mMainSceneWndComp;
    private int mShowVIP = 0;
    private List<int> mListNotification = new List<int>()
    {
        (int)uCmdID.ReqGetVipGiftListID,
        (int)uCmdID.ReqGetVipGiftID,
        (int)uCmdID.ReqShopingID,
        (int)uCmdID.ReqGetVipDayGiftID,
        (int)uCmdID.ReqPayStatus,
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

        if (notification.ID == (int)uCmdID.ReqGetVipGiftListID)
        {
            mMainSceneWndComp.InitPropsList(false, mShowVIP);
        }
        else if (notification.ID == (int)uCmdID.ReqGetVipGiftID)
        {
            mMainSceneWndComp.InitDataRefreshList(1);
        }
        else if (notification.ID == (int)uCmdID.ReqShopingID)
        {
            mMainSceneWndComp.InitDataRefreshList(2);
        }
        else if (notification.ID == (int)uCmdID.ReqGetVipDayGiftID)
        {
            mMainSceneWndComp.InitDataRefreshList(3);
        }
        else if (notification.ID == (int)uCmdID.ReqPayStatus)
        {
            // Redraws the recharge list (first-recharge marks); it does nothing while hidden.
            mMainSceneWndComp.InitDataRecharge();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mShowVIP = transData != null ? (int)transData : 0;
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneVIPWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
