using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

/// <summary>
/// Base of every scene. ScenesManager keeps one instance per scene on its global object, keys it
/// by SceneName, registers it with the facade under MediatorName and runs the enter/exit hooks.
/// LoadInitResource loads the level named SceneName; the subclass's OnLevelWasLoaded then sets
/// isLoaded.
/// </summary>
public class SceneBase : MonoBehaviour, IMediator
{
    //场景名，同时也是要加载的关卡名
    public string SceneName { get; set; }

    //关卡是否已经加载完成
    public bool isLoaded = false;

    protected string mMediatorName;

    public string MediatorName
    {
        get { return mMediatorName; }
    }

    public object ViewComponent { get; set; }

    /// <summary>
    /// Typed as the class Facade, so that "Facade.X" in a subclass reaches the instance.
    /// </summary>
    protected Facade Facade
    {
        get { return CALNEREN.Patterns.Facade.Instance as Facade; }
    }

    //场景管理类将根据该名称来区分场景
    public virtual void SetMediatorName()
    {
        mMediatorName = SceneName;
    }

    public virtual IList<int> ListNotificationInterests()
    {
        return new List<int>();
    }

    public virtual void HandleNotification(INotification notification)
    {
    }

    public virtual void OnRegister()
    {
    }

    public virtual void OnRemove()
    {
    }

    public void SendNotification(int id)
    {
        Facade.SendNotification(id);
    }

    //进入场景之前
    public virtual void OnEnterBefore(object sceneInfo)
    {
        isLoaded = false;
    }

    //进入场景
    public virtual void OnEnter(object sceneInfo)
    {
    }

    //进入场景之后
    public virtual void OnEnterAfter(object sceneInfo)
    {
    }

    //退出场景之前
    public virtual void OnExitBefore()
    {
    }

    //退出场景
    public virtual void OnExit()
    {
        // A scene that is left no longer counts as loaded, so IsSceneLoaded asks for a reload.
        isLoaded = false;
    }

    //退出场景之后
    public virtual void OnExitAfter()
    {
    }

    /// <summary>
    /// Loads the listed resource keys first, then the level named SceneName. An empty list loads
    /// the level at once.
    /// </summary>
    protected void LoadInitResource(List<string> resList)
    {
        if (resList != null && resList.Count > 0)
        {
            Game.GetResourceManager().LoadResListByKeys(resList, OnInitResourceLoaded, null);
        }
        else
        {
            Game.GetResourceManager().LoadScene(SceneName, false, null);
        }
    }

    private void OnInitResourceLoaded(Dictionary<string, Object> objDic, object userData)
    {
        Game.GetResourceManager().LoadScene(SceneName, false, null);
    }

    public virtual void Update()
    {
    }
}
