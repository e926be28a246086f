/*
 * Window class that subscribes to five notification ids and sends each one to a method on the
 * HRSceneRankingWndComponent attached to its root object. OnOpen fetches that component, and
 * HandleNotification uses it.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class PlayerRankingWnd : BaseWnd
{
    public static string NAME = "PlayerRankingWnd";
    public bool mLogSign = false;
    private HRSceneRankingWndComponent mMainSceneWndComp;
    /// <summary>
    /// The replies RankProxy sends again once handled: role show info (45574), rank list (58114),
    /// arena zone ranks (48652), guild list (51970), and its guild rows' redraw (1179653).
    /// </summary>
    private List<int> mListNotification = new List<int> { 45574, 58114, 48652, 1179653, 51970 };

    /// <summary>
    /// Returns the list field itself, not a copy.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        // This check is separate from the else-if chain below; InitData runs for either 45574 or
        // 1179653.
        if (notification.ID == 45574)
        {
            mMainSceneWndComp.InitData();
        }
        // Ids 58114 and 48652 both rebuild through StarInitData, and 51970 goes to InitDataMine.
        if(notification.ID==58114)
        {
            mMainSceneWndComp.StarInitData();
        }
        else if(notification.ID==48652)
        {
            mMainSceneWndComp.StarInitData();
        }
        else if(notification.ID==1179653)
        {
            mMainSceneWndComp.InitData();
        }
        else if(notification.ID==51970)
        {
            mMainSceneWndComp.InitDataMine();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The component is stored here and used by every HandleNotification branch.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneRankingWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }
}
