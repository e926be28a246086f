using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// Recycling view. mListRecycling holds the heroes offered for recycling and NowHeroId the index
/// of the one a tip window is showing. The currency labels follow the player's silver and
/// diamonds; mBigBlackBand covers the view while a tip window is up.
/// </summary>
public class HRSceneRecyclingWndComponent : MonoBehaviour
{
    public static int NowHeroId = 0;
    public static List<RecruitHero> mListRecycling = new List<RecruitHero>();

    public GameObject mBigBlackBand;
    public UILabel silverLabel;
    public UILabel diamondLabel;

    /// <summary>
    /// Back from the item (1) or hero (2) tip window: the cover goes and the currencies are redrawn.
    /// </summary>
    public void OnClickRecyclingBack(int type)
    {
        mBigBlackBand.SetActive(false);
        RefreshGolds();
    }

    /// <summary>
    /// An equipment recycling is done: the currencies it gave are shown.
    /// </summary>
    public void AckEquipRecycle()
    {
        RefreshGolds();
    }

    public void RefreshGolds()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        silverLabel.text = string.Format("[b]{0}", playerProxy.playerBaseInfo.silver);
        diamondLabel.text = string.Format("[b]{0}", playerProxy.playerBaseInfo.diamond);
    }
}
