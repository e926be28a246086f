using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// The card of the player's own grain cart: the cart, the player's level, name, power and legion,
/// how often the cart was robbed and how many robs it can still take, and a close button.
/// </summary>
public class CampGrainSelfCar : MonoBehaviour
{
	public UILabel m_title;
	public UILabel m_lv;
	public UILabel m_name;
	public UILabel m_fightValue;
	public UILabel m_Legion;
	public UILabel m_robbedCount;
	public UILabel m_remainCount;
	public GameObject m_close;

	/// <summary>
	/// Fills the card from the own cart in the proxy's cart list and the counters of the last
	/// own-car reply.
	/// </summary>
	public void Init()
	{
		CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo info = playerProxy.playerBaseInfo;

		m_name.text = string.Format("[b]{0}", info.name);
		m_lv.text = string.Format("[b]{0}", info.level);
		NGTCampGrainCar car;
		if (proxy.CampGrainCars.TryGetValue(info.userID, out car))
		{
			CampGrain campGrain = DBStore.instance.getCampGrain(car.carId);
			if (campGrain != null)
			{
				m_title.text = string.Format("[b]{0}", Game.GetLanguageByKey(campGrain.GrainName));
			}
		}
		m_robbedCount.text = string.Format("[b]{0}", proxy.PropCampGrainInfo.robbedCount);
		m_remainCount.text = string.Format("[b]{0}", proxy.PropCampGrainInfo.remainCount);
		InitLegionName();
		UIEventListener.Get(m_close).onClick = OnClickClose;
	}

	/// <summary>
	/// Power and legion from the proxy's show info of the player when it has one (no legion shows
	/// the placeholder text), otherwise the player's own power and no legion.
	/// </summary>
	public void InitLegionName()
	{
		CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo info = playerProxy.playerBaseInfo;
		RoleShowInfo showInfo;
		if (proxy.campGrainDic.TryGetValue(info.userID, out showInfo) && showInfo != null)
		{
			m_fightValue.text = string.Format("[b]{0}", showInfo.mainFormPower);
			m_Legion.text = string.Format("[b]{0}", showInfo.leagueId != 0 ? showInfo.leagueName : Game.GetLanguageByKey("CampUI00000016"));
		}
		else
		{
			m_fightValue.text = string.Format("[b]{0}", info.battlePower);
			m_Legion.text = null;
		}
	}

	private void OnClickClose(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700007);
		gameObject.SetActive(false);
	}
}
