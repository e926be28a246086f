/*
 * Thin window wrapper for the active shop. On open it looks up the ActiveShopWndComponent on its
 * root and wires the close button. It then relays the two shop acknowledgements it subscribes to
 * into that component. Opening does not call Init itself; the component is drawn only when the
 * shop-info acknowledgement arrives.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns ;
using System.Collections.Generic;

public class ActiveShopWnd : BaseWnd
{
    ActiveShopWndComponent activeShopWndComp = null;
    /// <summary>
    /// ListNotificationInterests returns this same list instance, and these two IDs are the only
    /// ones HandleNotification acts on.
    /// </summary>
    private List<int> mListNotification = new List<int>() {
        (int)NET_ID_DEFINE.ID.AckActiveShopInfo, (int)NET_ID_DEFINE.ID.AckActiveShopping };
    public static string NAME = "ActiveShopWnd";
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        activeShopWndComp = WndRootGameobject.GetComponent<ActiveShopWndComponent>();
        // When the root has no such component, the close button stays unwired.
        if (activeShopWndComp != null)
        {
            UIEventListener.Get(activeShopWndComp.m_close).onClick = onClose;
        }
    }

    private void onClose(UnityEngine.GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME, false);
    }
    /// <summary>
    /// 55074 reports a successful purchase and 55072 asks for the shop list to be rebuilt; both are
    /// ignored until the component is found on open.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        SnowManProxy snowManProxy = Facade.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckActiveShopping && activeShopWndComp!=null)
        {
            activeShopWndComp.BuySucceed();
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckActiveShopInfo && activeShopWndComp != null)
        {
            activeShopWndComp.Init();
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
