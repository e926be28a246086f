/*
 * Mediator for the level 'trialscene'. Once the level has loaded, it closes the main window, sends
 * three trial requests through HeroTrialProxy and opens the trial window on the top layer. It then
 * sends a notification through SendNotification rather than the Facade cast used by the other
 * scenes. EnterScene switches to another named scene and logs that loading started.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Core;

public class HeroTrialScene : SceneBase
{
    public static string NAME = "trialscene";
    public HeroTrialScene()
    {
        SceneName = "trialscene";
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

    public void SetScene(string strScene) { SceneName = strScene; }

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
        // Only the load of this scene runs the setup.
        if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
            return;

        isLoaded = true;

        Debug.Log("加载完成");
        Game.GetUIManager().CloseWnd(MainSceneWnd.NAME);
        // The requests go out before the window opens; the store request reads the player's
        // userID, so PlayerProxy must already hold playerBaseInfo.
        HeroTrialProxy.SendReqHeroTrials(1);

        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        HeroTrialProxy.SendReqGetTRialsCampHistoryList();
        HeroTrialProxy.SendReqTrialsStoreData(playerProxy.playerBaseInfo.userID);
        Game.GetUIManager().OpenWnd(HeroTrialWnd.NAME, false, true, null, EUILayer.MaxLayer);
        SendNotification(1310739);
    }

    // 进入某一场景
    public void EnterScene(string sceneName)
    {
        if (sceneName.Length > 0 && Game.GetScenesManager().CurrentSceneName != sceneName)
        {
            string sceneNameTemp = sceneName;
            Game.GetScenesManager().Re_Register(this, sceneNameTemp);
            Game.GetScenesManager().ChangeScene(sceneNameTemp, true);
            Debug.Log("加载中");
        }
    }
}
