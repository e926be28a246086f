/*
 * Thin window wrapper for the experience exchange shop. On open it finds ExpChangeWndComponent on
 * the root, wires the close button and draws the component at once. Later it relays shop
 * notifications into the component: a purchase acknowledgement calls BuySucceed and a shop-info
 * acknowledgement calls Init again. Both calls depend on the component having been found during
 * OnOpen.
 */
using CALNEREN.Interfaces;
using System.Collections.Generic;

public class ExpChangeWnd : BaseWnd
{
    ExpChangeWndComponent expChangeWndComp = null;
    /// <summary>
    /// ListNotificationInterests hands back this same list instance.
    /// </summary>
    private List<int> mListNotification = new List<int>() { (int)MsgID.MSGID_GS2CLT_ACK_EXPSHOP_INFO, (int)MsgID.MSGID_GS2CLT_ACK_EXPSHOP_INFO_SUCCESS };
    public static string NAME = "ExpChangeWnd";


    /// <summary>
    /// Wires the close button and initialises the component only when the root carries an
    /// ExpChangeWndComponent.
    /// </summary>
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        expChangeWndComp = WndRootGameobject.GetComponent<ExpChangeWndComponent>();
        if (expChangeWndComp != null)
        {
            UIEventListener.Get(expChangeWndComp.m_close).onClick = onClose;
            expChangeWndComp.Init();
        }
    }

    private void onClose(UnityEngine.GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME, false);
    }

    public override void HandleNotification(INotification notification)
    {
        SnowManProxy snowManProxy = Facade.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
        // A purchase (61710) asks for the shop info again; the info that comes back is drawn.
        if (notification.ID == 61710 && expChangeWndComp != null)
        {
            expChangeWndComp.BuySucceed();
        }
        // Init runs both on open and on every shop-info acknowledgement, redrawing the same
        // component.
        if (notification.ID == (int)MsgID.MSGID_GS2CLT_ACK_EXPSHOP_INFO && expChangeWndComp != null)
        {
            expChangeWndComp.Init();
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
