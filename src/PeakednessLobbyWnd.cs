/*
 * Lobby window that subscribes to eight proxy reply ids and forwards each one to refresh calls on
 * its lobby component. OnOpen must run before any notification is handled: it finds the component
 * on the window root, shows the root and loads the lobby data. Some replies trigger one refresh,
 * and others trigger several in a fixed order.
 */
using CALNEREN.Interfaces;
using System.Collections.Generic;
using System.Collections;

public class PeakednessLobbyWnd : BaseWnd
{
    public static string NAME = "PeakednessLobbyWnd";

    PeakednessLobbyWndComponent peakednessLobby;
    /// <summary>
    /// The replies PeakednessArenaProxy passes on under their ids: sign-up 60164, progress 60162,
    /// summary 60166, last info 60168, first-round rank 60170, group info 60172, user log 60174,
    /// and the rank players' show info 60242.
    /// </summary>
    List<int> mListNotification = new List<int>() { 60164, 60162, 60166, 60170, 60242, 60172, 60174, 60168 };

    /// <summary>
    /// Returns the same list instance on every call.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            // After a sign-up reply the progress view is rebuilt first, then the embattle request
            // is sent.
            case 60164:
                peakednessLobby.InitProgress();
                peakednessLobby.SendEmbattle();
                break;

            case 60162:
                peakednessLobby.InitProgress();
                break;

            case 60166:
                peakednessLobby.RefreshLogbuch();
                break;

            case 60170:
                peakednessLobby.InitRank();
                break;

            // The rank players' show info runs four refreshes in this order: rank, offseason,
            // battle data and group window.
            case 60242:
                peakednessLobby.RefreshRank();
                peakednessLobby.RefreshOffseason();
                peakednessLobby.InitBattleUIData();
                peakednessLobby.RefreshGroupWnd();
                break;

            case 60172:
                peakednessLobby.RefreshGroupWnd();
                break;

            case 60174:
                peakednessLobby.InitBattleUIData();
                break;

            case 60168:
                peakednessLobby.RefreshOffseason();
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        peakednessLobby = WndRootGameobject.GetComponent<PeakednessLobbyWndComponent>();
        if (WndRootGameobject != null && peakednessLobby != null)
        {
            WndRootGameobject.gameObject.SetActive(true);
            peakednessLobby.InitPeakednessLobbyData();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
