/*
 * Mediator for the level 'scene3_camp' that coordinates two asynchronous steps: the scene
 * component's resource load and the server's camp-through info reply. After the level loads, it
 * finds the component, starts its resource load and requests the info. When the reply notification
 * arrives, it flags the info as back and shows the view at once if resources are already loaded.
 * Notification interests come from the fixed id list built in the constructor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Core;
public class CampThroughScene : SceneBase
{
    public static string NAME = "scene3_camp";
    public CampThroughSceneComp campThroughSceneComp;

    /// <summary>
    /// Ids this mediator subscribes to, returned as they are by ListNotificationInterests.
    /// </summary>
    List<int> mListNotification;

    public CampThroughScene()
    {
        List<int> list = new List<int>();
        list.Add(ServerMsgDefine.CCG_REQ_CAMP_THROUGH_INFO);
        list.Add(ServerMsgDefine.GSG_REQ_CAMP_THROUGH_ENTER);
        list.Add(CampThroughDefine.SC_CAMPSCENE_UPDATE);
        list.Add(ServerMsgDefine.GSG_UPDATE_SUCCESS_TIMES);
        list.Add(ServerMsgDefine.GSG_SUCCESS_TIMES_RESULT);
        mListNotification = list;
        SceneName = "scene3_camp";
    }

    public override void SetMediatorName()
    {
        base.SetMediatorName();
        mMediatorName = NAME;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        CampThroughProxy campThroughProxy = Facade.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckCampThroughInfo)
        {
            // A reply that arrives before the component was found is dropped.
            if (campThroughSceneComp != null)
            {
                campThroughSceneComp.isCampThroughInfoBack = true;
                // If resources are still loading, only the flag records that the info is back.
                if (campThroughSceneComp.isResLoad)
                {
                    campThroughSceneComp.ShowCampThrough();
                }
            }
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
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
        if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
            return;

        isLoaded = true;
        // The component is looked up before the request is sent, so a reply can reach it; without
        // a component, no resources load and replies are ignored.
        campThroughSceneComp = GameObject.FindObjectOfType<CampThroughSceneComp>();
        if (campThroughSceneComp != null)
        {
            campThroughSceneComp.LoadRes();
        }

        CampThroughProxy campThroughProxy = Facade.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
        campThroughProxy.SendReqCampThroughInfo();
        ((INotifier)Facade).SendNotification(1245187);
    }

    // 进入某一场景
    public void EnterScene(string sceneName)
    {
        if (sceneName.Length > 0 && Game.GetScenesManager().CurrentSceneName != sceneName)
        {
            string sceneNameTemp = sceneName;
            Game.GetScenesManager().Re_Register(this, sceneNameTemp);
            Game.GetScenesManager().ChangeScene(sceneNameTemp, true);
        }
    }
}
