using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

/// <summary>
/// Main panel of the guild dungeon: one row per dungeon spot with the stars it has.
/// </summary>
public class UILegionCheckpointMain : MonoBehaviour
{
    public PUIWrapContent wrap;

    private List<TPVEBossSpot> mSpots = new List<TPVEBossSpot>();

    public void InitData()
    {
        LegionCheckpointProxy proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        mSpots = proxy.GetTPVEBossSpotList();
        PublicFunction.SetPUIWrapContent(wrap, true, mSpots.Count, 1, null, InitItem);
    }

    private void InitItem(GameObject item, int index)
    {
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Spot").text = mSpots[index].spotid.ToString();
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Stars").text = mSpots[index].stars.ToString();
    }
}
