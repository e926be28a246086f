/*
 * Reads everything it shows from PlayerBagProxy when it opens: the gift list, three labels and the
 * two shine flags. The wrap is sized to the gift count, and PlayerBagTipWnd.ShowGoods fills each
 * row from the matching entry. Closing takes the stored callback off the proxy before running it.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

/// <summary>
/// Gift list popup; PlayerBagProxy.OpenShowGiftWnd stores the gifts, texts and callback first.
/// It lists each gift with its name and count under the two tip texts, shows the shine behind them
/// when asked, and closing it runs the stored callback.
/// </summary>
public class PlayerShowGetGiftAllWnd : BaseWnd
{
    public static string NAME = "PlayerShowGetGiftAllWnd";

    private List<int> mListNotification = new List<int>();
    /// <summary>
    /// Holds the proxy's list itself, not a copy, so the wrap's row count and the row indexes come
    /// from the same list.
    /// </summary>
    private List<IdCount> mGiftList = new List<IdCount>();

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
        PlayerBagProxy proxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // A null list becomes an empty one, so the wrap gets a count of zero instead of failing on
        // Count.
        mGiftList = proxy.mShowGiftList != null ? proxy.mShowGiftList : new List<IdCount>();
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Tip1").text = proxy.mShowBgTip1;
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Tip2").text = proxy.mShowBgTip2;
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Text").text = proxy.mShowBgText;
        GameObject shine = PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "BgShine").gameObject;
        shine.SetActive(proxy.mIsShowBgShine);
        // The spin is set apart from the shine, so a shine can show still when mIsShowBgShineMove
        // is false; without a TweenRotation there is no spin to set.
        TweenRotation shineMove = shine.GetComponent<TweenRotation>();
        if (shineMove != null)
        {
            shineMove.enabled = proxy.mIsShowBgShineMove;
        }
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "SureBtn").gameObject).onClick = OnClickClose;

        PUIWrapContent wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(WndRootGameobject, "wrap");
        PublicFunction.SetPUIWrapContent(wrap, true, mGiftList.Count, PUIWrapContent.ShowType.UpDown, null, InitItem);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void InitItem(GameObject item, int index)
    {
        PlayerBagTipWnd.ShowGoods(item, (int)mGiftList[index].id, (int)mGiftList[index].count);
    }

    private void OnClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
        PlayerBagProxy proxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // The callback is cleared before it runs, so a callback that opens this window again and
        // stores a new callback keeps the new one.
        PlayerBagProxy.Callback callback = proxy.mShowCallback;
        proxy.mShowCallback = null;
        if (callback != null)
        {
            callback();
        }
    }
}
