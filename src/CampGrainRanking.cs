using SanGuo.Protocol;
using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// The grain transport ranking: one row per faction (name and score), one row per player (name
/// and score, best first, as many as there are rows) and the player's own rank and score.
/// </summary>
public class CampGrainRanking : MonoBehaviour
{
	public UILabel[] m_campNames;
	public UILabel[] m_campScores;
	public UILabel[] m_playerNames;
	public UILabel[] m_playerScores;
	public UILabel m_selfRank;
	public UILabel m_selfScore;

	/// <summary>
	/// Faction rows from the proxy's faction ranking; rows without an entry are emptied.
	/// </summary>
	public void InitCampRanking()
	{
		CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
		for (int i = 0; i < m_campNames.Length; i++)
		{
			bool has = i < proxy.CampRankings.Count;
			m_campNames[i].text = has ? string.Format("[b]{0}", CampProxy.GetRoleCampNameall(proxy.CampRankings[i].campId)) : null;
			m_campScores[i].text = has ? string.Format("[b]{0}", proxy.CampRankings[i].score) : null;
		}
	}

	/// <summary>
	/// Player rows from the proxy's player ranking; the name comes from the proxy's show info of
	/// that player, or the player id when it has none.
	/// </summary>
	public void InitCampPlayerRanking()
	{
		CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
		for (int i = 0; i < m_playerNames.Length; i++)
		{
			if (i >= proxy.RoleRankings.Count)
			{
				m_playerNames[i].text = null;
				m_playerScores[i].text = null;
				continue;
			}
			NGRoleScore score = proxy.RoleRankings[i];
			RoleShowInfo showInfo;
			string name = proxy.campGrainDic.TryGetValue(score.roleId, out showInfo) && showInfo != null ? showInfo.roleName : score.roleId.ToString();
			m_playerNames[i].text = string.Format("[b]{0}", name);
			m_playerScores[i].text = string.Format("[b]{0}", score.score);
		}
	}

	/// <summary>
	/// The player's own rank and score in the grain activity, from CampProxy's last self-rank
	/// reply; nothing changes before that reply.
	/// </summary>
	public void SetSelfMsg()
	{
		CampProxy proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
		if (proxy == null || proxy.mCampActSelfRank == null)
		{
			return;
		}
		m_selfRank.text = string.Format("[b]{0}", proxy.mCampActSelfRank.rank);
		m_selfScore.text = string.Format("[b]{0}", proxy.mCampActSelfRank.score);
	}
}
