/*
 * A scene mediator whose default name is "scene4_camp". EnterScene resets CardId, re-keys the
 * scene in the ScenesManager under the given name and switches to it. When Unity reports a level
 * load and this scene is current, it marks itself loaded, opens TalentChooseCardWnd with CardId on
 * the top layer and sends TEAMSTRONGHOLD_UPDATE.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.DB;

public class TalentChooseCardScene : SceneBase
{                         
	public static string NAME = "scene4_camp";
	public int CardId;
	
	public TalentChooseCardScene()
	{
		SceneName = NAME;
	}
	
	//场景管理类将根据该名称来区分场景
	public override void SetMediatorName()
	{
		base.SetMediatorName();
		// The mediator name stays NAME even after Re_Register gives the scene a different
		// SceneName.
		mMediatorName = TalentChooseCardScene.NAME;
	}

	//由观察者回调
	public override void HandleNotification(INotification notification)
	{
		base.HandleNotification(notification);
	}
	
	//由观察者调用，订阅感兴趣的notification
	public override IList<int> ListNotificationInterests()
	{
		IList<int> list = base.ListNotificationInterests();
		
	
		return list;
	}

	public void SetScene(string strScene)
	{
		SceneName = strScene;
	}
	
	//进入场景
	public override void OnEnter(System.Object sceneInfo)
	{
		base.OnEnter(sceneInfo);

		List<string> load= new List<string>();
		// An empty list is passed, so no initial resources are named for this scene.
		LoadInitResource(load);

	}
	
		//退出场景之前
	public override void OnExitBefore()
	{
		base.OnExitBefore();
	}
	
	//在本场景开始加载过程中讲被调用
	void OnLevelWasLoaded(int level)
	{
		// Every scene component on the global object receives this callback, so only the current
		// scene reacts.
		if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
		{
			return;
		}
		
		isLoaded = true;
		Game.GetUIManager().OpenWnd(TalentChooseCardWnd.NAME, true,false, CardId, EUILayer.MaxLayer);
		Facade.SendNotification((int)NotifyID.TEAMSTRONGHOLD_UPDATE);
	}

	//将该场景push进栈，用于SystemPop调用场景加载
	public void EnterScene(string sceneName)
	{
		// Reset on each entry; the window gets 0 unless CardId is set after this call and before
		// the level finishes loading.
		CardId =0;
		
		// An empty name, or a scene that is already current, leaves everything unchanged.
		if (sceneName.Length > 0 && Game.GetScenesManager().CurrentSceneName != sceneName)
		{
			string aa = sceneName;
			Game.GetScenesManager().Re_Register(this, aa);
			// true is passed as a boxed sceneInfo object to the enter hooks.
			Game.GetScenesManager().ChangeScene(aa, true);
		}		
	}
}
