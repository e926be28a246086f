/*
 * Shows the arena's zones as clickable labels and marks the player's own zone. A zone click stores
 * its 1-based id in m_currClickZoneId and asks ArenaProxy for that zone's ranking. When the reply
 * is handled, ShowRanking reads the same id to open ArenaZoneMore, or shows a message if the proxy
 * holds no ranking for that zone.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class ArenaZone : MonoBehaviour {
	public Color m_commonColor;
	public Color m_selectColor;
	public int m_maskWidth_1;
	public int m_maskWidth_2;
	public GameObject[] m_zones;
	public GameObject[] m_paths;
	public ArenaZoneMore m_arenaZoneMore;
	private uint m_currClickZoneId;
	ArenaWndComponent m_arenaWndComponent;
	public ArenaWndComponent PropArenaWndComponent
	{
		set {m_arenaWndComponent = value;}
	}

	void Start() {
		int i = 0;
		// Zone objects are labelled in the order the arena table enumerates; rows past the last
		// zone object are ignored.
		foreach(KeyValuePair<int, Arena> arena in DBStore.instance.ArenaDic()) {
			if (i < m_zones.Length) {
				GameObject zone = m_zones[i++];
				getLabel(zone.transform).text = string.Format("[b]{0}", Game.GetLanguageByKey(arena.Value.Name));
				UIEventListener.Get(zone).onClick += clickZone;
			}
		}
	}

	public void DiscernSelfZone(uint zoneId)
    {
		for (int i = 0; i < m_zones.Length; i++)
		{
			m_paths[i].SetActive(false);
			getLabel(m_zones[i].transform).color = m_commonColor;
		}
		// Zone ids are 1-based, so zone 3 colours m_zones[2].
		getLabel(m_zones[zoneId - 1].transform).color = m_selectColor;
	}
	
	private UILabel getLabel(Transform t) {
		return t.Find("ZoneName").gameObject.GetComponent<UILabel>();
	}

	public void ShowRanking() {
		ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		if (proxy.IsClientHaveZoneRankInfos(m_currClickZoneId)) {
			m_arenaZoneMore.gameObject.SetActive(true);
			m_arenaZoneMore.ShowZoneMsg(m_currClickZoneId, this);
			m_arenaZoneMore.CreateRankingList(proxy.GetRankInfosByZoneId(m_currClickZoneId));
		} else {
			Facade.Instance.SendNotification((int)WndMsgID.WND_MSG_MESSAGE_BOX, Game.GetLanguageByKey("Arena00000034"));
		}
	}

	private void clickZone(GameObject go) {
		for (int i = 0; i < m_zones.Length; i++)
		{
			// Zones are matched by name, so the first zone object sharing the clicked name gives
			// the id.
			if (go.name.Equals(m_zones[i].name))
			{
				m_currClickZoneId = (uint)(i + 1);
				handleClickZone();
				break;
			}
		}
	}

	public void OnClickSeeMore(NGTRoleFormInfo player)
	{
		if (m_arenaWndComponent != null)
		{
			m_arenaWndComponent.OnClickSeeMore(player);
		}
	}

	private void handleClickZone() {
		Game.GetAudioManager().PlayUIAudio(WndID.WND_ID_PVP_ARENA);
		ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		proxy.SendReqArenaZoneRanking(m_currClickZoneId);
	}

	public void OnClickAskMore() {
		Game.GetAudioManager().PlayUIAudio(WndID.WND_ID_PVP_ARENA);
		Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Arena);
	}
}
