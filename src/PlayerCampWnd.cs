/*
 * Opening finds the camp choice component and asks CampProxy for each camp's member count. The
 * count reply fills the choice screen, and the join reply makes the component move on to the camp
 * main window.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Camp choice window. Opening asks for the member count of each camp; joining one goes on to the
/// camp main window.
/// </summary>
public class PlayerCampWnd : BaseWnd
{
    public static string NAME = "PlayerCampWnd";

    private HRSceneCampWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)CMDGS.ACK_CAMP_ROLES_NUM,
        (int)CMDGS.ACK_CAMP_JOIN,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Replies that arrive before the component is found are dropped.
        if (mMainSceneWndComp == null)
            return;

        if (notification.ID == (int)CMDGS.ACK_CAMP_ROLES_NUM)
        {
            mMainSceneWndComp.InitData();
        }
        else if (notification.ID == (int)CMDGS.ACK_CAMP_JOIN)
        {
            mMainSceneWndComp.GotoCampMain();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneCampWndComponent>();
        CampProxy campProxy = Facade.RetrieveProxy(CampProxy.NAME) as CampProxy;
        // The request is sent after the component is stored, so its reply is not dropped by the
        // guard.
        campProxy.SendAckCampRolesNum();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
