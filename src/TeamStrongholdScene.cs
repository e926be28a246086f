/*
 * A scene mediator for team stronghold play. EnterScene re-keys the scene in the ScenesManager and
 * switches to it by NAME. When Unity reports a level load and this scene is current, it marks
 * itself loaded and plays background music taken from a role-base entry. It then closes every
 * window but the top one and the main scene window, opens the stronghold window on the top layer
 * and sends TEAMSTRONGHOLD_UPDATE.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.DB;

public class TeamStrongholdScene : SceneBase
{                         
	public static string NAME = "TeamStrongholdScene";
	public static int mBol = 1;
	public TeamStrongholdScene()
	{
		SceneName = NAME;
	}
	
	//场景管理类将根据该名称来区分场景
	public override void SetMediatorName()
	{
		base.SetMediatorName();
		// Registered as a mediator under NAME whatever name the scene table later uses.
		mMediatorName = TeamStrongholdScene.NAME;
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
		// Each scene on the global object gets this callback, so non-current scenes return here.
		if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
		{
			return;
		}
		
		isLoaded = true;
		// The entry's Value is parsed with int.Parse, which throws on non-numeric text, and the
		// result is used as the music id.
		int id=int.Parse(DBStore.instance.getRoleBase(144).Value);
		Game.GetAudioManager().PlayBackgroundMusic(id);
		
		// The main scene window is closed by name as well, so it does not survive the close-all
		// when it is on top.
		Game.GetUIManager().CloseAllWndExceptTop();
		
		Game.GetUIManager().CloseWnd(MainSceneWnd.NAME);
		Game.GetUIManager().OpenWnd(PlayerTeamStrongholdWnd.NAME,false,true, null,  EUILayer.MaxLayer);
		Facade.SendNotification((int)NotifyID.TEAMSTRONGHOLD_UPDATE);
	}

	//将该场景push进栈，用于SystemPop调用场景加载
	public void EnterScene(string sceneName)
	{
		Game.GetScenesManager().Re_Register(this, sceneName);
		// ChangeScene looks up NAME, so the switch finds this scene only when sceneName equals
		// NAME.
		Game.GetScenesManager().ChangeScene(TeamStrongholdScene.NAME,true);
	}
}
