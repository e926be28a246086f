using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

/// <summary>
/// Main panel of the guild dungeon: one row per dungeon spot with its name and the stars it has;
/// a row opens the spot's battle panel, the boss button the boss panel.
/// </summary>
public class UILegionCheckpointMain : MonoBehaviour
{
    public PUIWrapContent wrap;
    public GameObject bossBtn;

    private List<TPVEBossSpot> mSpots = new List<TPVEBossSpot>();

    public void InitData()
    {
        LegionCheckpointProxy proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        mSpots = proxy.GetTPVEBossSpotList();
        PublicFunction.SetPUIWrapContent(wrap, true, mSpots.Count, 1, null, InitItem);
        UIEventListener.Get(bossBtn).onClick = OnClickBoss;
    }

    private void InitItem(GameObject item, int index)
    {
        // The row is named after its spot's place in the list, which a tap on it reads back.
        item.name = index.ToString();
        GuildDungeonSpot spot = DBStore.instance.getGuildDungeonSpot((int)mSpots[index].spotid);
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Spot").text = Game.GetLanguageByKey(spot.SpotName);
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Stars").text = mSpots[index].stars.ToString();
        UIEventListener.Get(item).onClick = OnClickSpot;
    }

    private void OnClickSpot(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        HRSceneLegionCheckpointWndComponent wnd = transform.parent.GetComponent<HRSceneLegionCheckpointWndComponent>();
        wnd.mUILegionCheckpointBattleReadyPanel.gameObject.SetActive(true);
        wnd.mUILegionCheckpointBattleReadyPanel.InitData(int.Parse(go.name));
    }

    private void OnClickBoss(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        HRSceneLegionCheckpointWndComponent wnd = transform.parent.GetComponent<HRSceneLegionCheckpointWndComponent>();
        wnd.mUILegionCheckpointBossPanel.gameObject.SetActive(true);
        wnd.mUILegionCheckpointBossPanel.InitData();
    }
}
