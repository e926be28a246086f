using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Item tip opened by VIPProxy.OpenTipById for an artifact (VIPProxy.mMainShowId); the
/// component fills itself when it starts.
/// </summary>
public class PlayerTIPEQWnd : BaseWnd
{
    public static string NAME = "PlayerTIPEQWnd";

    private HRSceneTipEQWndComponent mMainSceneWndComp;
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
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTipEQWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
