using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Item tip opened by VIPProxy.OpenTipById for an item or coin (VIPProxy.mMainShowId); the
/// component fills itself when it starts.
/// </summary>
public class PlayerTIPWnd : BaseWnd
{
    public static string NAME = "PlayerTIPWnd";

    private HRSceneTipWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>();

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTipWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
