/*
 * Draws the guild war storage from LeagueFightProxy.leagueStore. OnOpen finds the wrap, wires the
 * close button and draws the goods at once if the store has already come in. Otherwise
 * notification 56101 draws them later, and each later 56101 draws them again. Each cell is a
 * GuildStoItem that InitItem fills from the index the wrap passes.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

/// <summary>
/// Guild war storage, opened from the guild hall once its request is out: one GuildStoItem a kind
/// of goods the guild holds (LeagueFightProxy.leagueStore), under "wrap"; "closeBtn" closes it.
/// </summary>
public class GuildStorageWnd : BaseWnd
{
    public static string NAME = "GuildStorageWnd";

    private PUIWrapContent mWrap;
    private List<STLFIdCount> mGoods = new List<STLFIdCount>();
    private List<int> mListNotification = new List<int>()
    {
        56101,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // mWrap is set only in OnOpen, so a notification before the window opens is ignored.
        if (notification.ID == 56101 && mWrap != null)
        {
            ShowGoods();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(WndRootGameobject, "wrap");
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "closeBtn").gameObject).onClick = OnClickClose;
        LeagueFightProxy proxy = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (proxy.leagueStore != null)
        {
            ShowGoods();
        }
    }

    private void ShowGoods()
    {
        LeagueFightProxy proxy = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        // mGoods refers to the store's goods list itself, and InitItem indexes it with the wrap's
        // row index.
        mGoods = proxy.leagueStore.wGoods;
        PublicFunction.SetPUIWrapContent(mWrap, true, mGoods.Count, 5, null, InitItem);
    }

    private void InitItem(GameObject item, int index)
    {
        // The count is cast to int. GuildStoItem hides it for a single item, and scale 1 keeps the
        // icon at its size.
        item.GetComponent<GuildStoItem>().Init(mGoods[index].dwId, (int)mGoods[index].dwCount, index, 1f);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
