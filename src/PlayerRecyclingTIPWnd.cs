/*
 * Recycling tip window that is registered under a fixed name, subscribes to no notifications and,
 * when opened, caches the tip component found on its root object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerRecyclingTIPWnd : BaseWnd
{
    /// <summary>
    /// Passed to the base constructor, so this string is the key the window is registered under.
    /// </summary>
    public static string NAME = "PlayerRecyclingTIPWnd";
    public  bool mLogSign = false;
    HRSceneRecyclingTipWndComponent mMainSceneWndComp;
    /// <summary>
    /// Kept empty, so the window receives no notifications and HandleNotification only defers to
    /// the base class.
    /// </summary>
    List<int> mListNotification = new List<int>() { };

    public PlayerRecyclingTIPWnd()
        : base(PlayerRecyclingTIPWnd.NAME)
    {

    }
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
    }


    protected override void OnOpen(System.Object transData)
    {
        base.OnOpen(transData);
        // Unity's GetComponent gives null when the root has no such component.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneRecyclingTipWndComponent>();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    void AddEventListener()
    {
    }
}
