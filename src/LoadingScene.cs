using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// First scene of a start. It has no level of its own: ScenesManager.EnterLoadingScene enters it
/// directly in the start level, and entering builds the UI root, creates the windows and opens
/// the preload window, whose opening starts the version check.
/// </summary>
public class LoadingScene : SceneBase
{
    public static string NAME = "LoadingScene";

    public LoadingScene()
    {
        SceneName = NAME;
    }

    public override void SetMediatorName()
    {
        base.SetMediatorName();
        mMediatorName = NAME;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    public override IList<int> ListNotificationInterests()
    {
        return base.ListNotificationInterests();
    }

    public override void OnEnter(object sceneInfo)
    {
        base.OnEnter(sceneInfo);

        // Init is true only on the first call, while the UI root is still missing; that is a first
        // start (or the restart after a resource update), when no window exists yet.
        UIManager uiManager = Game.GetUIManager();
        if (uiManager.Init())
        {
            uiManager.InitDBWnd();
        }
        isLoaded = true;

        uiManager.OpenWnd(PreResLoadWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }

    public override void OnExitBefore()
    {
        base.OnExitBefore();
    }
}
