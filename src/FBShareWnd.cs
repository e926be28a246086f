using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Share-for-reward window. The opener asks for the share info; its reply shows the rewards, a
/// reported share offers the claim, and a claimed reward flies to the bag and leaves the window
/// showing it claimed.
/// </summary>
public class FBShareWnd : BaseWnd
{
    public static string NAME = "FBShareWnd";

    private FBShareWndComponent mFBShareWndComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_ACK.NetAckShareInfo,
        (int)NET_ID_ACK.NetAckShareReport,
        (int)NET_ID_ACK.AckShareReward,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mFBShareWndComp == null)
            return;

        FBShareProxy fbShareProxy = Facade.RetrieveProxy(FBShareProxy.NAME) as FBShareProxy;
        if (notification.ID == (int)NET_ID_ACK.NetAckShareInfo || notification.ID == (int)NET_ID_ACK.NetAckShareReport)
        {
            mFBShareWndComp.ShowReward(fbShareProxy.ackShareInfo);
        }
        else if (notification.ID == (int)NET_ID_ACK.AckShareReward)
        {
            // The rewards fly from their icons before the window is drawn again as claimed.
            mFBShareWndComp.ShowGetRewardAnim();
            mFBShareWndComp.ShowReward(fbShareProxy.ackShareInfo);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mFBShareWndComp = WndRootGameobject.GetComponent<FBShareWndComponent>();
        FBShareProxy fbShareProxy = Facade.RetrieveProxy(FBShareProxy.NAME) as FBShareProxy;
        if (fbShareProxy.ackShareInfo != null)
        {
            mFBShareWndComp.ShowReward(fbShareProxy.ackShareInfo);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
