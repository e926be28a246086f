/*
 * Second recycling tip window that mirrors the first, with its own name and component type. It
 * listens to nothing and caches its component only when it opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerRecyclingTIPWnd1 : BaseWnd
{
    /// <summary>
    /// The base constructor receives this value, so it must differ from the other tip window's
    /// name.
    /// </summary>
    public static string NAME = "PlayerRecyclingTIPWnd1";
    public  bool mLogSign = false;
    HRSceneRecyclingTipWndComponent1 mMainSceneWndComp;
    /// <summary>
    /// No notification IDs are listed, so nothing reaches the handler below beyond the base call.
    /// </summary>
    List<int> mListNotification = new List<int>() { };

    public PlayerRecyclingTIPWnd1()
        : base(PlayerRecyclingTIPWnd1.NAME)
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
        // Unity's GetComponent gives null if this component is missing on the root object.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneRecyclingTipWndComponent1>();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    void AddEventListener()
    {
    }
}
