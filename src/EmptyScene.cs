/*
 * Placeholder scene named 'EmptyScene'. It subscribes to no notifications and loads an empty
 * resource list on enter; its level-load handler returns without setting isLoaded or opening any
 * window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Core;

public class EmptyScene : SceneBase
{
    public static string NAME = "EmptyScene";

    /// <summary>
    /// Stays empty, so ListNotificationInterests reports no interests.
    /// </summary>
    List<int> mListNotification = new List<int>();

    /// <summary>
    /// The mediator name is left to the base class, as SetMediatorName is not overridden here.
    /// </summary>
    public EmptyScene()
    {
        SceneName = NAME;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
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
    }

    public override void Update()
    {
        base.Update();
    }
}
