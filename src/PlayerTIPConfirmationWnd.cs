using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Yes/no confirmation opened by VIPProxy.OpenSecondaryConfirmation, which stores the texts,
/// callbacks and countdown first. While a team room counts down, the members' ready lights follow
/// the room's ready changes.
/// </summary>
public class PlayerTIPConfirmationWnd : BaseWnd
{
    public static string NAME = "PlayerTIPConfirmationWnd";

    private HRSceneTipConfirmationWndComponent mMainSceneWndComp;
    //队伍成员准备状态变化
    private List<int> mListNotification = new List<int>() { 2097192, 2097201 };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if ((notification.ID == 2097192 || notification.ID == 2097201) && mMainSceneWndComp != null)
        {
            mMainSceneWndComp.InitLight();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTipConfirmationWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
