/*
 * Window wrapper that, when opened, caches the HRSceneOtherPlayersWndComponent found on its root
 * object. Its notification list starts empty and nothing here adds to it, so it registers no
 * interests and HandleNotification only passes calls to the base window.
 */
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.DB;

public class PlayerOtherPlayersWnd : BaseWnd
{
	public static string NAME = "PlayerOtherPlayersWnd";
	public bool mLogSign;
	private HRSceneOtherPlayersWndComponent mMainSceneWndComp;
	
	public static string mOnClickOtherPlayerName;
	private List<int> mListNotification = new List<int>();
	
	
	public PlayerOtherPlayersWnd() : base(NAME)
	{
	}
	
	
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

		this.mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneOtherPlayersWndComponent>();
	}
	
	protected override void OnClose()
	{
		base.OnClose();
	}
	
	private void AddEventListener()
	{
	}
}
