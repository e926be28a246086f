using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// The lobby scene "Lobby" behind the login window. The first start only marks it current
/// (GameStartLoad.SetCurScene); a return to the lobby changes to it and loads its level.
/// </summary>
public class LoginScene : SceneBase
{
    public static string NAME = "Lobby";

    public LoginScene()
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

        List<string> ress = new List<string>();
        LoadInitResource(ress);
    }

    public override void OnExitBefore()
    {
        base.OnExitBefore();
    }

    /// <summary>
    /// Only for this scene's own load. Ends the scene loading fade that led here.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
            return;

        isLoaded = true;
        SendNotification(1245187);
    }
}
