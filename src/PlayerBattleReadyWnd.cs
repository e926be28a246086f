/*
 * Window class for the battle-ready scene: it subscribes to no notifications, passes anything it
 * receives to the base handler, and on open caches the HRSceneBattleReadyWndComponent found on its
 * root object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class PlayerBattleReadyWnd : BaseWnd
{
    public static string NAME = "PlayerBattleReadyWnd";

    public bool mLogSign = false;

    private HRSceneBattleReadyWndComponent mMainSceneWndComp;

    /// <summary>
    /// This list is always empty, so ListNotificationInterests subscribes the window to nothing.
    /// </summary>
    private List<int> mListNotification = new List<int>();

    public PlayerBattleReadyWnd()
        : base(NAME)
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
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneBattleReadyWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {
    }
}
