/*
 * Opens the lucky-box window in a login mode or a regular mode, chosen by the bool passed as open
 * data, and hands the matching info from LotteryProxy to the root's LotteryWndComponent. After
 * that it routes four broadcasts. The two time messages re-run Init with fresh info and close the
 * window once the remaining seconds reach zero. The two draw messages pass the draw result to
 * RefreshData, which starts the reveal effect.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class LotteryWnd : BaseWnd
{
    public static string NAME = "LotteryWnd";
    LotteryWndComponent lotteryWndComp;
    public bool isLogin;
    /// <summary>
    /// Returned by ListNotificationInterests; the regular and login modes each have a time message
    /// and a draw-result message here.
    /// </summary>
    List<int> mListNotification = new List<int> { (int)RES_BRD_MSG.BRD_LOTTERY_TIME, (int)RES_BRD_MSG.BRD_LOTTERY,
        (int)RES_BRD_MSG.BRD_LOGIN_LOTTERY_TIME, (int)RES_BRD_MSG.BRD_LOGIN_LOTTERY };

    protected override void OnOpen( object transData )
    {
        base.OnOpen( transData );

        lotteryWndComp = WndRootGameobject.GetComponent<LotteryWndComponent>();
        // The open data must be a boxed bool; a null or non-bool value makes this cast throw.
        isLogin = (bool)transData;
        lotteryWndComp.isLogin = isLogin;
        // isLogin is copied before ComponentInit, so ComponentAwake reads the flag for this open
        // when choosing its table.
        lotteryWndComp.ComponentInit();
        if ( lotteryWndComp != null )
        {
            UIEventListener.Get( lotteryWndComp.m_close ).onClick = this.onClose;
        }

        LotteryProxy lotteryProxy = (LotteryProxy)Facade.RetrieveProxy( LotteryProxy.NAME );

        // Login mode falls back to the regular info when loginLotteryInfo is null; when the chosen
        // info is also null, Init is not called on this open.
        if ( isLogin && lotteryProxy.loginLotteryInfo != null )
        {
            lotteryWndComp.Init( lotteryProxy.loginLotteryInfo );
        }
        else
        {
            if ( lotteryProxy.lotteryInfo != null )
            {
                lotteryWndComp.Init( lotteryProxy.lotteryInfo );
            }
        }

    }

    private void onClose( GameObject obj )
    {
        Game.GetAudioManager().PlayUIAudio( 700007 );
        Game.GetUIManager().CloseWnd( NAME, false );
    }

    public override void HandleNotification( INotification notification )
    {
        LotteryProxy lotteryProxy = (LotteryProxy)Facade.RetrieveProxy( LotteryProxy.NAME );
        if ( notification.ID == (int)RES_BRD_MSG.BRD_LOTTERY_TIME )
        {
            if ( lotteryWndComp != null )
            {
                lotteryWndComp.Init( lotteryProxy.lotteryInfo );
                // Init runs before the expiry check, so the labels already show the zero state
                // when the window closes and CLOSE_JU_BAO is sent.
                if ( lotteryProxy.lotteryInfo.unRemainTimeSeconds <= 0 )
                {
                    Game.GetUIManager().CloseWnd( NAME, false );
                    SendNotification( (int)GUIEvent.CLOSE_JU_BAO );
                }
            }
        }
        else if ( notification.ID == (int)RES_BRD_MSG.BRD_LOTTERY )
        {
            if ( lotteryWndComp != null )
            {
                lotteryWndComp.RefreshData( lotteryProxy.lotteryGet );
            }
        }

        if ( notification.ID == (int)RES_BRD_MSG.BRD_LOGIN_LOTTERY_TIME )
        {
            if ( lotteryWndComp != null )
            {
                lotteryWndComp.Init( lotteryProxy.loginLotteryInfo );
                if ( lotteryProxy.loginLotteryInfo.unRemainTimeSeconds <= 0 )
                {
                    Game.GetUIManager().CloseWnd( NAME, false );
                    SendNotification( (int)GUIEvent.CLOSE_LOGIN_JU_BAO );
                }
            }
        }
        else if ( notification.ID == (int)RES_BRD_MSG.BRD_LOGIN_LOTTERY )
        {
            if ( lotteryWndComp != null )
            {
                lotteryWndComp.RefreshData( lotteryProxy.loginLotteryGet );
            }
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

}
