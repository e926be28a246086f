using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;
public class ArenaZoneMore : MonoBehaviour
{
	public UILabel m_title;
	public UIScrollView m_rankScrollView;
	public PUIWrapContent m_rankWrapContent;
	private uint m_currClickZoneId;
	private ArenaZone m_arenaZone;

	public void ShowZoneMsg(uint zoneId, ArenaZone az) {
		m_currClickZoneId = zoneId;
		m_arenaZone = az;
		Arena arena = DBStore.instance.getArena((int)zoneId);
		if ((int)m_currClickZoneId > 8 && (int)m_currClickZoneId < 13)
		{
            m_title.gradientTop = new Color(255.0f / 255.0f, 247.0f / 255.0f, 193.0f / 255.0f);
            m_title.gradientBottom = new Color(255.0f / 255.0f, 175.0f / 255.0f, 50.0f / 255.0f);
		}
		else if (m_currClickZoneId == 13)
		{
            m_title.gradientTop = new Color(172.0f / 255.0f, 254.0f / 255.0f, 255.0f / 255.0f);
            m_title.gradientBottom = new Color(47.0f / 255.0f, 156.0f / 255.0f, 240.0f / 255.0f);
		}
		else if ((int)m_currClickZoneId < 9)
		{
			m_title.gradientTop = new Color(255.0f / 255.0f, 255.0f / 255.0f, 252.0f / 255.0f);
			m_title.gradientBottom = new Color(148.0f / 255.0f, 161.0f / 255.0f, 160.0f / 255.0f);
		}
		m_title.text = string.Format("[b]{0}", Game.GetLanguageByKey(arena.Name));
	}

	public void CreateRankingList(List<NGTRoleFormInfo> rankInfos) {
		m_rankWrapContent.maxNum = rankInfos.Count;
		m_rankWrapContent.first = 0;
		m_rankWrapContent.updateItemCallback = initRankingItemData;
		m_rankWrapContent.Reset();
		// Scrolling is turned on only when there are more than five entries, presumably because
		// five rows fill the visible area.
		m_rankScrollView.enabled = m_rankWrapContent.maxNum > 5;
	}

	private void initRankingItemData(GameObject obj, int index) {
		ArenaProxy proxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		NGTRoleFormInfo info = proxy.GetRankInfosByZoneId(m_currClickZoneId)[index];
		PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo infomation = player.playerBaseInfo;
		bool isMe = infomation.userID == info.showInfo.roleId;
		GameObject icon = obj.transform.GetChild(0).gameObject;
        ArenaSingleRankInfo rank = icon.GetComponent<ArenaSingleRankInfo>();
		
		int commonForce = 0;
		int defenseForce = 0;
		int attackForce = 0;

		Arena arena = DBStore.instance.getArena((int)m_currClickZoneId);
		List<IDCount> rewardItem = new List<IDCount>();
		if (arena != null && arena.RankRewardID != -1)
		{
			// The rank's reward tier fills the reward slots; with no reward table (-1) or no tier
			// for the rank, the row is still filled, with no rewards.
			ArenaReward temp = getArenaReward(arena.RankRewardID, index + 1);
			if (temp != null) {
			rewardItem = temp.RewardItem;
			}
		}
		rank.Init(info, this, isMe, (uint)(index + 1), rewardItem);
	}

	/// <summary>
	/// Returns the id of the last tier whose starting rank is at or below this rank, and the last
	/// tier when the rank is past every start. For example, with starts {1,4,11} and rank 7, the
	/// second tier is chosen. A rank below the first start, or no tier at all, gives id -1 (no tier).
	/// </summary>
	private int getArenaRewardId(int rank, List<int> ranks, List<int> ids) {
		int temp = ranks.Count - 1;
		for (int i = 0; i <= ranks.Count - 1; i++)
		{
			if (rank >= ranks[i]) continue;
			temp = i - 1;
			break;
		}
		return temp < 0 ? -1 : ids[temp];
	}

	private ArenaReward getArenaReward(int rewardId, int rank) {
		List<int> ranks = new List<int>();
		List<int> ids = new List<int>();
		foreach (KeyValuePair<int, ArenaReward> temp in DBStore.instance.ArenaRewardDic())
		{
			ArenaReward single = temp.Value;
			if (single.RewardID == rewardId)
			{
				ranks.Add(single.ID);
				ids.Add(single.Rank);
			}
		}
		// The list names are swapped here: "ranks" holds the row IDs and "ids" holds the starting
		// ranks, so the arguments are given in reverse order on purpose. Tiers must be stored in
		// ascending rank order in the config dictionary.
		int id = getArenaRewardId(rank, ids, ranks);
		return DBStore.instance.getArenaReward(id);
	}

	public void OnClickSeeMore(NGTRoleFormInfo data)
	{
		if (m_arenaZone != null)
		{
			m_arenaZone.OnClickSeeMore(data);
		}
	}

	public void OnClickClose() {
		Game.GetAudioManager().PlayUIAudio(ConstInGame.SOUND_UI_WINDOW_CLOSE);
		gameObject.SetActive(false);
	}
}
