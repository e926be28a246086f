using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Tower (get star) window, opened by GetStarScene once its level is in. The component asks for
/// the tower info when it starts; the replies from GetStarProxy redraw it.
/// </summary>
public class PlayerGetStarWnd : BaseWnd
{
    public static string NAME = "PlayerGetStarWnd";

    private HRSceneGetStarWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>() { 61442, 61444, 61454 };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mMainSceneWndComp == null)
            return;

        if (notification.ID == 61442)//塔的基本信息
        {
            mMainSceneWndComp.InitGetStarData();
        }
        else if (notification.ID == 61444)//扫荡
        {
            mMainSceneWndComp.SendAckGetStarSweetBack();
        }
        else if (notification.ID == 61454)//领取礼包
        {
            mMainSceneWndComp.InitGetStarGift();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneGetStarWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
