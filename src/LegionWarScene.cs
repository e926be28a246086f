using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Guild war city scene. Its level has three camera rigs under "AllCameras": MajorMoveCamera1 at
/// the city gate, MajorMoveCamera2 for the flight into the inner city (LegionCameraMove) and
/// MajorMoveCamera3 inside the inner city. mBol picks which one an entry shows.
/// </summary>
public class LegionWarScene : SceneBase
{
    public static string NAME = "LegionWarScene";

    /// <summary>
    /// Set before entering: 1 city gate, 2 flight into the inner city, 3 inner city.
    /// </summary>
    public static int mBol = 1;

    public LegionWarScene()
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

    void OnLevelWasLoaded(int level)
    {
        if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
            return;

        isLoaded = true;
        OnLevelWasLoadedOut(mBol);
        ((INotifier)Facade).SendNotification(1245187);
    }

    /// <summary>
    /// Shows the city in the given mode (see mBol) in the loaded level. The flight waits while a
    /// guild battle is on; the battle window resumes it when it closes.
    /// </summary>
    public void OnLevelWasLoadedOut(int bol)
    {
        LeagueFightProxy proxy = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (bol == 2 && proxy.IsBattle)
        {
            proxy.ISInnerMover = true;
            return;
        }

        GameObject cameras = GameObject.Find("AllCameras");
        if (cameras != null)
        {
            for (int i = 1; i <= 3; i++)
            {
                Transform camera = cameras.transform.Find("MajorMoveCamera" + i);
                if (camera != null)
                {
                    camera.gameObject.SetActive(i == bol);
                }
            }
        }

        Game.GetUIManager().CloseWnd(MainSceneWnd.NAME);
        Game.GetUIManager().CloseWnd(GuildWarMainWnd.NAME);
        if (bol == 1)
        {
            Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME);
            Game.GetUIManager().OpenWnd(LeagueCityWnd.NAME, false, false, null, EUILayer.MaxLayer);
        }
        else
        {
            // The flight (2) opens the inner city window itself when it ends.
            Game.GetUIManager().CloseWnd(LeagueCityWnd.NAME);
            if (bol == 3)
            {
                Game.GetUIManager().OpenWnd(PlayerLegionCityBattleWnd.NAME, false, false, null, EUILayer.MaxLayer);
            }
        }
    }

    /// <summary>
    /// Always reloads, also from inside this scene, so a refresh or a switch between the gate and
    /// the inner city starts from a fresh level.
    /// </summary>
    public void EnterScene(string sceneName)
    {
        if (sceneName.Length > 0)
        {
            Game.GetScenesManager().Re_Register(this, sceneName);
            Game.GetScenesManager().ChangeScene(sceneName, true);
        }
    }
}
