using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
/// <summary>
/// Opens the friend invite window. The open data must be a boxed Vector3, and the cast throws
/// otherwise. That position is handed to TeamInviteFriendWndComponent before Init runs. The window
/// listens for no notifications, since its interest list is never filled.
/// </summary>
public class TeamInviteFriendWnd : BaseWnd
{
    public TeamInviteFriendWndComponent mTeamInviteFriendWndComponent = null;
    public static string NAME = "TeamInviteFriendWnd";
    List<int> mListNotification = new List<int>();


    public TeamInviteFriendWnd() : base(NAME)
    {

    }



    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (this.WndRootGameobject != null)
        {
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        Vector3 inviteButtonPos = (Vector3)transData;
        mTeamInviteFriendWndComponent = WndRootGameobject.GetComponent<TeamInviteFriendWndComponent>();
        if (mTeamInviteFriendWndComponent != null)
        {
            // The position is set before Init so that Init can use it.
            mTeamInviteFriendWndComponent.mVector3 = inviteButtonPos;
            mTeamInviteFriendWndComponent.gameObject.SetActive(true);
            mTeamInviteFriendWndComponent.Init();
        }

    }
    protected override void OnClose()
    {
        base.OnClose();
    }

}
