/*
 * Mediates the grain camp window. On open it binds the close, rule, ranking, transport, rob and
 * card-close buttons to the window's CampGrainWndComponent. It then routes each subscribed server
 * notification to the matching refresh on that component. Closing resets the grain proxy and
 * starts a scene-loading fade; once the fade ends, it switches to the main scene and opens the
 * camp screen that fits the player. The window also closes itself when a notification lists the
 * grain activity among removed activities.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;

public class CampGrainWnd : BaseWnd
{
	public static string NAME = "CampGrainWnd";

	private CampGrainWndComponent mCampGrainWndCmp;
	/// <summary>
	/// An id must be listed here for HandleNotification to receive it.
	/// </summary>
	private List<int> mListNotification = new List<int> { NotifyCommand.NTY_CampGrainInfo, NtyCommand.NTY_CampGrainPrevBattle,
		NtyCommand.NTY_CampGrainRobBattle, NtyCommand.NTY_CampGrainRobBegin, NtyCommand.NTY_CampGrainRobProgress,
		NtyCommand.NTY_CampGrainTransportCar, NtyCommand.NTY_CampGrainVoucher, NtyCommand.RES_CampGrainCar,
		NtyCommand.RES_CampGrainRanking, NtyCommand.RES_CampGrainSelfScore, NtyCommand.RES_CampRmTargActivityInfo };

	protected override void OnOpen( object transData )
	{
		base.OnOpen( transData );

		mCampGrainWndCmp = WndRootGameobject.GetComponent<CampGrainWndComponent>();

		// Buttons are bound only when the root carries a CampGrainWndComponent, so the button
		// handlers run only after it was found.
		if (mCampGrainWndCmp != null)
		{
			UIEventListener.Get(mCampGrainWndCmp.m_close).onClick = close;
			UIEventListener.Get(mCampGrainWndCmp.mRuleButton).onClick = ruleButton;
			UIEventListener.Get(mCampGrainWndCmp.mRankingButton).onClick = rankingButton;
			UIEventListener.Get(mCampGrainWndCmp.m_transBtn).onClick = transButton;
			GameObject otherCar = mCampGrainWndCmp.m_otherCar.gameObject;
			// The rob and close buttons are found by child name under the other-cart card.
			UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(otherCar, "RobBtn").gameObject).onClick = robButton;
			UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(otherCar, "CloseBtn").gameObject).onClick = otherCarClose;
			// The cart cards start hidden, as the window's prefab holds them, until a cart is tapped.
			mCampGrainWndCmp.m_trans.gameObject.SetActive(false);
			mCampGrainWndCmp.m_selfCar.gameObject.SetActive(false);
			otherCar.SetActive(false);
		}
	}

	private void transButton(GameObject go)
	{
		mCampGrainWndCmp.OnClickTransGrain();
	}

	private void robButton(GameObject go)
	{
		mCampGrainWndCmp.m_otherCar.ClickRob();
	}

	private void otherCarClose(GameObject go)
	{
		mCampGrainWndCmp.m_otherCar.OnClose();
	}

	private void ruleButton(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.CampGrain);
		
	}

	private void rankingButton(GameObject go)
	{
		mCampGrainWndCmp.OnClickSeeRankingList();
	}

	private void close(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700007);
		CampGrainProxy _campGrainproxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
		if(_campGrainproxy != null)
		{
			_campGrainproxy.Reset();
		}
		
		// The scene change waits for the fade to finish; FadeInSceneLoadingEnd is passed as the
		// completion callback.
		Facade.SendNotification(NotifyCommand.Show_TopLoadingWnd_SceneLoadingFadeIn, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
	}

	private void FadeInSceneLoadingEnd()
	{
		Game.GetUIManager().CloseWnd(CampGrainWnd.NAME);
		
		Game.GetScenesManager().ChangeScene(MainScene.NAME, null);	
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
		//阵营战
		CampProxy campproxy=Facade.RetrieveProxy(CampProxy.NAME) as CampProxy;
		if(campproxy!=null)
		{
			// Asks the camp proxy to request camp data once this window is closed.
			campproxy.SendGetCampDatas();
		}
		PlayerProxy _playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo _playerbaseInfo = _playerProxy.playerBaseInfo;
		
		// A camp id of 0 clears the camp proxy's mBianType and opens PlayerCampWnd; any other id
		// opens PlayerCampMainWnd.
		int _cancount = _playerbaseInfo.campID;
		if(_cancount == 0)
		{
			CampProxy camproxy =Facade.RetrieveProxy(CampProxy.NAME) as CampProxy;
			camproxy.mBianType=false;
		}
		
		if(_cancount == 0)
		{
			//jump to explain wnd
			Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
		}
		else
		{
			Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true, null, EUILayer.MaxLayer);
		}
	}

	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}

	public override void HandleNotification( INotification notification )
	{
		base.HandleNotification( notification );

		if(notification.ID == NotifyCommand.NTY_CampGrainInfo)
		{
			UInt32 _idStatus = 0;
			
			if (notification.Body != null)
			{
				// For this id the body carries a sub-id. The component reinitialises only when the
				// body parses to NtyCommand.NTY_CampGrainInfo.
				UInt32.TryParse(notification.Body.ToString(), out _idStatus);
				
				if(_idStatus == NtyCommand.NTY_CampGrainInfo && mCampGrainWndCmp != null)
				{
					mCampGrainWndCmp.InitCampGrainMainWnd();
				}
			}
		}

		// 获取阵型表里的其他玩家数据
		if (notification.ID == NtyCommand.NTY_CampGrainInfo)
		{
			if (mCampGrainWndCmp != null)
			{
				mCampGrainWndCmp.CampPlayerLegion();
			}
		}
		// 重置交易粮草商船界面
		else if (notification.ID == NtyCommand.NTY_CampGrainTransportCar)
		{
			if(mCampGrainWndCmp != null)
			{
				mCampGrainWndCmp.StartTrans();
			}
		}
		// 刷新交易界面粮草商船
		else if (notification.ID == NtyCommand.RES_CampGrainCar)
		{
			if (mCampGrainWndCmp != null)
			{
				mCampGrainWndCmp.InitCampGrainMainWnd();
			}
		}
		// 劫掠战开始 
		else if (notification.ID == NtyCommand.NTY_CampGrainRobBegin)
		{
			if (mCampGrainWndCmp != null)
			{
				mCampGrainWndCmp.InitSelfCar();
			}
		}
		else if(notification.ID == NtyCommand.NTY_CampGrainRobProgress)
		{
			if (mCampGrainWndCmp != null)
			{
				mCampGrainWndCmp.StartRobFight();
			}
		}
		// 刷新排行榜
		else if (notification.ID == NtyCommand.RES_CampGrainRanking)
		{
			if (mCampGrainWndCmp != null)
			{
				mCampGrainWndCmp.CampRanking();	
			}
		}
		// 刷新本人信息和对战信息
		else if (notification.ID == NtyCommand.NTY_CampGrainPrevBattle)
		{
			if (mCampGrainWndCmp != null)
			{
				// A previous-battle notification refreshes both the player's ranking and the
				// legion data.
				mCampGrainWndCmp.CampPlayerRanking();
				mCampGrainWndCmp.CampPlayerLegion();
			}
		}
		// 刷新本人信息
		else if (notification.ID == NtyCommand.RES_CampGrainSelfScore)
		{
			if (mCampGrainWndCmp != null)
			{
				mCampGrainWndCmp.ReceiveSelfScore();
			}
		}
		else if(notification.ID == NtyCommand.NTY_CampGrainRobBattle)
		{
			if (mCampGrainWndCmp != null)
			{
				CampGrainProxy _campGrainProxy = Facade.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
				// GrainRob is a one-shot flag: when set, it is cleared and SendReqCampGrainRob1 is
				// used instead of SendReqCampGrainRob.
				if(_campGrainProxy.GrainRob)
				{
					_campGrainProxy.GrainRob = false;
					mCampGrainWndCmp.SendReqCampGrainRob1();
				}
				else
				{
					mCampGrainWndCmp.SendReqCampGrainRob();
				}
			}
		}
		// 获得兑换券
		else if(notification.ID == NtyCommand.NTY_CampGrainVoucher)
		{
			Facade.SendNotification(NotifyCommand.SHOW_HELPTIP, Game.GetLanguageByKey("Code1000004"));
		}
		// close wnd
		else if (notification.ID == NtyCommand.RES_CampRmTargActivityInfo)
		{
			// The body is a list of activity ids. If the grain activity is among them, a tip is
			// shown and the window closes through the same path as the close button, which ignores
			// its argument.
			List<UInt16> _list=notification.Body as List<UInt16>;
			for(int i=0 ;i<_list.Count;i++)
			{
				if(_list[i]==(UInt16)ActivityID.GRAIN)
				{
					Facade.SendNotification(NotifyCommand.SHOW_HELPTIP, Game.GetLanguageByKey("TelmeLio1015035"));
					close(null);
					break;
				}	
			}
		}
	}
}
