/*
 * Binds the close button when the window opens. If PlayerProxy already holds a wareFareStatus it
 * draws it; otherwise it sends a status request. Each status or reward reply redraws the view from
 * PlayerProxy.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Charge welfare event, opened from the main screen's wareFareBtn. It shows PlayerProxy's
/// wareFareStatus through WareFareWndComponent and shows it again on each status or reward reply.
/// </summary>
public class WareFareWnd : BaseWnd
{
    public static string NAME = "WareFareWnd";

    private WareFareWndComponent mWareFareWndComp;

    /// <summary>
    /// Both replies lead to a full redraw in HandleNotification.
    /// </summary>
    private List<int> mListNotification = new List<int>
    {
        (int)MsgID.MSG_WAREFARE_STATUS_RESP,
        (int)MsgID.MSG_WAREFARE_REWARD_RESP,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Skips notifications that arrive before OnOpen has found the component.
        if (mWareFareWndComp != null)
        {
            mWareFareWndComp.ShowStatus(Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mWareFareWndComp = WndRootGameobject.GetComponent<WareFareWndComponent>();
        // The close button is bound here because the component's Start binds only the reward
        // button.
        UIEventListener.Get(mWareFareWndComp.closeBtn).onClick = delegate
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(NAME);
        };
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // ShowStatus reads the status's fields, so it is called here only when a status exists.
        // Otherwise the first draw waits for one of the replies listed above.
        if (playerProxy.wareFareStatus != null)
        {
            mWareFareWndComp.ShowStatus(playerProxy);
        }
        else
        {
            playerProxy.SendReqWareFareStatus();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
