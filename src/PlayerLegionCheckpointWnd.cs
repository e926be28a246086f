/*
 * Mediator for the legion checkpoint window. It subscribes to four proxy replies and forwards each
 * to the matching Retrun method of the HRSceneLegionCheckpointWndComponent that OnOpen finds on
 * the window's root object.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class PlayerLegionCheckpointWnd : BaseWnd 
{
	public bool mLogSign = false;

	/// <summary>
	/// Set in OnOpen, so the window must be open before any listed notification arrives; until then
	/// it is null.
	/// </summary>
	private HRSceneLegionCheckpointWndComponent mMainSceneWndComp;

	/// <summary>
	/// The replies of LegionCheckpointProxy that HandleNotification passes to the component.
	/// </summary>
	private List<int> mListNotification = new List<int>()
	{
		NotificationID.NG_ACK_PVEBOSS_BASE_INFO,
		NotificationID.NG_ACK_OPEN_PVEBOSS,
		NotificationID.NG_ACK_SAVE_SPOT_STARS,
		NotificationID.NTY_LEAGUE_LEADER_RESET_PVEBOSS,
	};
	/// <summary>
	/// HRSceneLegionCheckpointWndComponent closes this window through the UI manager by this name.
	/// </summary>
	public static string NAME = "PlayerLegionCheckpointWnd";

	public override IList<int> ListNotificationInterests ()
	{
		return mListNotification;
	}
	
	public override void HandleNotification( INotification notification)
	{
		// Base handling runs first for every notification, then the ID picks one forward; IDs
		// outside the chain are ignored.
		base.HandleNotification( notification );

		int nID = notification.ID;

		//返回请求玩家副本消息
		if(nID == NotificationID.NG_ACK_PVEBOSS_BASE_INFO)
		{
			mMainSceneWndComp.RetrunAckPvebossBaseInfo();
		}
		//返回开启军团副本结果
		else if(nID == NotificationID.NG_ACK_OPEN_PVEBOSS)
		{
			mMainSceneWndComp.RetrunAckOpenPveboss();
		}
		//返回保存进度结果
		else if(nID == NotificationID.NG_ACK_SAVE_SPOT_STARS)
		{
			mMainSceneWndComp.RetrunAckSaveSpotStars();
		}
		//返回重置军团副本进度成功
		else if(nID == NotificationID.NTY_LEAGUE_LEADER_RESET_PVEBOSS)
		{
			mMainSceneWndComp.RetrunNtyLeagueLeaderResetPVEBOSS();
		}
	}

	/// <summary>
	/// UI 打开调用的回调
	/// </summary>
	/// <param name="transData">穿透数据</param>
	protected override void OnOpen(object transData)
	{		
		base.OnOpen(transData);

		mMainSceneWndComp = WndRootGameobject.GetComponent< HRSceneLegionCheckpointWndComponent >(); 

	}
	
	/// <summary>
	/// UI 关闭调用的回调
	/// </summary>
	protected override void OnClose()
	{
		base.OnClose();
	}
	/// <summary>
	/// 添加UGUI监听
	/// </summary>
	void AddEventListener()
	{
	}
}
