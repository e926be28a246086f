/*
 * Window wrapper that caches its HRSceneRPGWndComponent in OnOpen and, when notification 53509
 * arrives, asks that component to rebuild its RPG data through InitRPGData. All other lifecycle
 * calls go straight to the base window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class PlayerRPGWnd : BaseWnd
{
    public static string NAME = "PlayerRPGWnd";
    public bool mLogSign;
	public static bool isOpenChat = false;

    private HRSceneRPGWndComponent mMainSceneWndComp;

    /// <summary>
    /// 53509: ChatProxy has the viewed player's line-up (its reply to the card's request).
    /// </summary>
    private List<int> mListNotification = new List<int> { 53509 };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == 53509)
        {
            // The component is cached only in OnOpen, so a 53509 that arrives before the window
            // has opened is ignored.
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.InitRPGData();
            }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        this.mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneRPGWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {
    }
}
