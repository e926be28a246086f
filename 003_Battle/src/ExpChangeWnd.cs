using CALNEREN.Interfaces;
using System.Collections.Generic;

public class ExpChangeWnd : BaseWnd
{
    ExpChangeWndComponent expChangeWndComp = null;
    private List<int> mListNotification;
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
        // Only notification 61710 is acted on, and only once the component was found on open.
        if (notification.ID == 61710 && expChangeWndComp != null)
        {
            expChangeWndComp.BuySucceed();
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        // Returns the field as is; it is never assigned here, so it stays null unless set
        // elsewhere.
        return mListNotification;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
