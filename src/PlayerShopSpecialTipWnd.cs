/*
 * Binds its two buttons each time it opens and asks for no notifications. Going closes this notice
 * first and then opens the mystic shop window. Closing plays a different sound and only closes the
 * notice.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;

/// <summary>
/// Notice that the mystic shop has opened (MallProxy.OpenSpecialShopShow): going there opens the
/// mystic shop, closing it leaves the shop for later.
/// </summary>
public class PlayerShopSpecialTipWnd : BaseWnd
{
    public static string NAME = "PlayerShopSpecialTipWnd";

    /// <summary>
    /// This list is empty, so HandleNotification does nothing beyond the base call.
    /// </summary>
    private List<int> mListNotification = new List<int>();

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The handlers are assigned rather than added, so opening the window again replaces them
        // instead of stacking a second call.
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "GoBtn").gameObject).onClick = OnClickGo;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "CloseBtn").gameObject).onClick = OnClickClose;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void OnClickGo(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().CloseWnd(NAME);
        // The shop opens on EUILayer.MaxLayer with no transData, and this notice is already closed
        // by then.
        Game.GetUIManager().OpenWnd(PlayerShopSpecialWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }

    private void OnClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }
}
