/*
 * Builds one list from the proxy's last sweep and lets the wrap draw its rows. ShowIconListGetStar
 * fills mRewards with the common gifts first and the VIP gifts after, then hands the count to the
 * wrap. The wrap calls InitItem with each row's index into that list, so InitItem only works after
 * a ShowIconListGetStar call.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// Tower sweep result: the common and the VIP rewards of the last sweep (GetStarProxy.mGetStarSweet),
/// one row each with the reward's name and count.
/// </summary>
public class GetStarSweepWndComponent : MonoBehaviour
{
    public GameObject m_close;
    public PUIWrapContent wrap;

    private List<IdCount> mRewards = new List<IdCount>();

    public void ShowIconListGetStar()
    {
        GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
        // A new list on each call, so a second show replaces the rewards instead of adding to
        // them; with no sweep data it stays empty and the wrap gets a count of 0.
        mRewards = new List<IdCount>();
        if (proxy.mGetStarSweet != null)
        {
            mRewards.AddRange(proxy.mGetStarSweet.vecCommonGiftList);
            mRewards.AddRange(proxy.mGetStarSweet.vecVipGiftList);
        }
        PublicFunction.SetPUIWrapContent(wrap, true, mRewards.Count, 1, null, InitItem);
    }

    private void InitItem(GameObject item, int index)
    {
        IdCount reward = mRewards[index];
        string name = string.Empty;
        // The id is looked up in the item table first, then in the coin table; an id in neither
        // leaves the name empty while the count still shows.
        if (DBStore.instance.ItemDic().ContainsKey((int)reward.id))
        {
            name = Game.GetLanguageByKey(DBStore.instance.ItemDic()[(int)reward.id].ItemName);
        }
        else if (DBStore.instance.CoinDic().ContainsKey((int)reward.id))
        {
            name = Game.GetLanguageByKey(DBStore.instance.CoinDic()[(int)reward.id].CoinName);
        }
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name").text = name;
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Count").text = reward.count.ToString();
    }
}
