/*
 * Forwards four refresh notifications to the turntable scene component. The window lists the four
 * command IDs it listens for. Each matching notification calls one refresh method on a component
 * that is looked up when the window opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;

[RequireComponent(typeof(BackUpToLastWnd))]
public class PlayerTurntableWnd : BaseWnd
{
    public bool mLogSign;

    public static string NAME = "PlayerTurntableWnd";
    private HRSceneTurntableWndComponent mMainSceneWndComp;

    /// <summary>
    /// Adding an ID here only has an effect if HandleNotification also has a branch for it.
    /// </summary>
    private List<int> mListNotification = new List<int> { (int)Command.UI_LOGIC_REFRESH_AWARDPOND_RECORD,
        (int)Command.UI_LOGIC_REFRESH_MAIN_TURNTABLE_LOG, (int)Command.UI_LOGIC_REFRESH_MAIN_TURNTABLE_PANEL,
        (int)Command.UI_LOGIC_REFRESH_AWARDPOND };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        // The base handling runs first. The ID then picks exactly one refresh call, and any other
        // ID does nothing more.
        base.HandleNotification(notification);
        if (notification.ID == (int)Command.UI_LOGIC_REFRESH_AWARDPOND_RECORD)
        {
            mMainSceneWndComp.RetrunAckPanelRecordTurntable();
        }
        else if (notification.ID == (int)Command.UI_LOGIC_REFRESH_MAIN_TURNTABLE_LOG)
        {
            mMainSceneWndComp.ReturnAckPanelLog();
        }
        else if (notification.ID == (int)Command.UI_LOGIC_REFRESH_MAIN_TURNTABLE_PANEL)
        {
            mMainSceneWndComp.RetrunAckTurnPanelTurntable();
        }
        else if (notification.ID == (int)Command.UI_LOGIC_REFRESH_AWARDPOND)
        {
            mMainSceneWndComp.RefreshAwardPond();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // This is looked up again on every open. The handlers above use it directly, so it must be
        // found before any of the four notifications arrives.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTurntableWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {
    }
}
