using SanGuo.DB;
using UnityEngine;

/// <summary>
/// The grain transport card: the cart to send (its name and how many times it may be robbed),
/// a start button that takes the player to the formation of the convoy, and a close button.
/// </summary>
public class CampGrainTrans : MonoBehaviour
{
	public UILabel m_title;
	public UILabel m_remainCount;
	public GameObject m_start;
	public GameObject m_close;

	private CampGrainWndComponent m_campGrainWndComponent;
	private int m_carId;

	public void Init(CampGrainWndComponent camp, int carId)
	{
		m_campGrainWndComponent = camp;
		m_carId = carId;
		CampGrain campGrain = DBStore.instance.getCampGrain(carId);
		if (campGrain != null)
		{
			m_title.text = string.Format("[b]{0}", Game.GetLanguageByKey(campGrain.GrainName));
			m_remainCount.text = string.Format("[b]{0}", campGrain.RobRewardNum);
		}
		UIEventListener.Get(m_start).onClick = OnClickStart;
		UIEventListener.Get(m_close).onClick = OnClickClose;
	}

	private void OnClickStart(GameObject go)
	{
		gameObject.SetActive(false);
		m_campGrainWndComponent.ClickStartTrans((ushort)m_carId);
	}

	private void OnClickClose(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700007);
		gameObject.SetActive(false);
	}
}
