/*
 * Fills and drives the card for another player's grain cart. Init writes the cart's level, id,
 * name, rob count, grain name and reward count, and builds the owner's avatar icon plus one icon
 * per hero slot. It fills power and legion through InitLegionName. The card hides itself when the
 * owner has no entry in the grain proxy's role cache. ClickRob either passes a rob of this cart to
 * the window component or, when no robs remain, offers to buy one with diamonds at a price read
 * from a config row.
 */
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class CampGrainOtherCar : MonoBehaviour
{
	public UILabel m_title;
	public UILabel m_lv;
	public UILabel m_fightValue;
	public UILabel m_robbedCount;
	public UILabel m_remainCount;
	public UILabel m_name;
	public UISprite m_iconParent;
	public UILabel m_ID;
	public UILabel m_Legion;
    public UISprite[] m_heroIconParents;
	private CampGrainWndComponent m_campGrainWndComponent;
	
	private NGTCampGrainCar m_car;

    private GameObject m_icon;
    /// <summary>
    /// Stays index-aligned with m_heroIconParents: entry i is the icon under slot i, or null if no
    /// icon was created. These icons are destroyed on every Init and close.
    /// </summary>
    private List<GameObject> m_heroIcons = new List<GameObject>();

    /// <summary>
    /// Power and legion come from the proxy's cached RoleShowInfo when present, then from the given
    /// form info. Otherwise they fall back to the cart's own battle power with an empty legion
    /// label. A league id of 0 shows a language-table text instead of a league name.
    /// </summary>
    public void InitLegionName(NGTRoleFormInfo mNGTRoleFormInfo=null)
    {
        CampGrainProxy _campgrainproxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (m_car == null)
            return;
        if (_campgrainproxy.campGrainDic.ContainsKey(m_car.roleId) && _campgrainproxy.campGrainDic[m_car.roleId] != null)
        {
            RoleShowInfo _info = _campgrainproxy.campGrainDic[this.m_car.roleId];
            m_fightValue.text = string.Format("[b]{0}", _info.mainFormPower);
            if (_campgrainproxy.campGrainDic[m_car.roleId].leagueId != 0)
            {
                m_Legion.text = string.Format("[b]{0}", _info.leagueName);
            }
            else
            {
                m_Legion.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000016"));
            }
        }
        else
        {
            if (mNGTRoleFormInfo != null)
            {
                if (mNGTRoleFormInfo.showInfo.leagueId != 0)
                {
                    m_Legion.text = string.Format("[b]{0}", mNGTRoleFormInfo.showInfo.leagueName);
                }
                else
                {
                    m_Legion.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000016"));
                }
                m_fightValue.text = string.Format("[b]{0}", mNGTRoleFormInfo.showInfo.mainFormPower);
            }
            else
            {
                this.m_fightValue.text = string.Format("[b]{0}", this.m_car.battlePower);
                this.m_Legion.text = null;
            }
        }
    }

	
	public void Init(NGTCampGrainCar car ,CampGrainWndComponent camp)
	{
        this.m_car = car;
		this.m_campGrainWndComponent = camp;

        // Clears icons from a previous cart before new ones are added, keeping m_heroIcons aligned
        // with the slots.
        destroyHeroIcons();
        this.m_lv.text = string.Format("[b]{0}", m_car.level);
        this.m_ID.text = "ID " + string.Format("[b]{0}", m_car.roleId);
		InitLegionName(null);
        this.m_name.text = string.Format("[b]{0}", m_car.roleName);
        this.m_robbedCount.text = string.Format("[b]{0}", m_car.robbedCount);
        
        SanGuo.DB.CampGrain _campGrainTable = DBStore.instance.getCampGrain((int)car.carId);

        this.m_title.text = string.Format("[b]{0}",Game.GetLanguageByKey(_campGrainTable.GrainName));
        this.m_remainCount.text = string.Format("[b]{0}", _campGrainTable.RobRewardNum);

        // Destroys the previous avatar icon before a new one is fetched.
        Object.DestroyImmediate(m_icon);
        CampGrainProxy _cgp = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        m_icon = null;
				if (null == m_icon)
				{
						// Without a cached entry for the owner there is no avatar id, so the card
						// closes instead of showing a partial cart.
						if (!_cgp.campGrainDic.ContainsKey(m_car.roleId))
						{
								this.destroyHeroIcons();
								gameObject.SetActive(false);
								return;
						}
						m_icon = Game.GetResourceManager().GetIconByKey(null, (int)_cgp.campGrainDic[m_car.roleId].avatarId, IconType.HeroIcon, 10, IconSize.Fine);
						if (null != m_icon)
						{
								// Hides the placeholder sprite once the real avatar is parented
								// under it.
								m_iconParent.enabled = false;
								m_icon.GetComponent<UIIconManager>().SetPlayerIcon((int)_cgp.campGrainDic[m_car.roleId].avatarId, _cgp.campGrainDic[m_car.roleId].campTitle);
								Transform tran = m_icon.transform;
								tran.parent = m_iconParent.gameObject.transform;
								tran.localPosition = Vector3.zero;
								tran.localRotation = Quaternion.identity;
								tran.localScale = Vector3.one;
						}
				}
				
		for (int i = 0; i < m_heroIconParents.Length; ++i)
		{
				m_heroIconParents[i].enabled = false;
		}
		// Heroes beyond the number of slots are ignored. A null icon is still added, so index i
		// keeps pointing at slot i.
		for (int i = 0;i < m_car.heros.Count;++i)
		{
            if (i < m_heroIconParents.Length)
            {
                this.m_heroIcons.Add(Game.GetResourceManager().GetIconByKey(null, (int)m_car.heros[i].dwFashionId, IconType.HeroIcon, 10, IconSize.Thick));
                if (this.m_heroIcons[i] != null)
                {
                    m_heroIcons[i].GetComponent<UIIconManager>().SetNewHeroLv((int)m_car.heros[i].level);
                    m_heroIcons[i].GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)m_car.heros[i].evolveid);
                    m_heroIcons[i].GetComponent<UIIconManager>().SetHeroAwake((int)m_car.heros[i].awakeLv);
                    m_heroIcons[i].GetComponent<UIIconManager>().SetArmsIcon((int)m_car.heros[i].iconId, (int)m_car.heros[i].armsLv);
                    m_heroIcons[i].GetComponent<UIIconManager>().SetStar((int)m_car.heros[i].star, false);

                    Transform trans = m_heroIcons[i].transform;
                    trans.parent = m_heroIconParents[i].gameObject.transform;
                    trans.localPosition = Vector3.zero;
                    trans.localRotation = Quaternion.identity;
                    trans.localScale = Vector3.one;
                }
					
            }
        }
	}
	
	public void OnClose()
	{
        Game.GetAudioManager().PlayUIAudio(1001);
        destroyHeroIcons();
        gameObject.SetActive(false);
	}
    void destroyHeroIcons()
    {
        for (int i = this.m_heroIcons.Count - 1; i >= 0; i--)
        {
            Object.DestroyImmediate(this.m_heroIcons[i]);
            this.m_heroIcons[i] = null;
        }
        this.m_heroIcons.Clear();
    }
	/// <summary>
	/// With robs left, a cart already robbed as many times as the CampBase 37 limit is refused with
	/// a tip; that config value must hold an integer. Otherwise the window component starts the rob
	/// and the card closes. With no robs left, the player is offered the purchase of one more rob.
	/// </summary>
	public  void ClickRob()
	{	
		CampGrainProxy _campGrainProxy = Facade.Instance.RetrieveProxy (CampGrainProxy.NAME) as CampGrainProxy;
		if (_campGrainProxy.PropCampGrainInfo.robCount > 0)
		{
			
						if(null != m_campGrainWndComponent && null != m_car)
						{
				
								if(m_car.robbedCount >= int.Parse(DBStore.instance.getCampBase(37).Value))
								{
										Game.GetAudioManager().PlayUIAudio(1001);
					                    Facade.Instance.SendNotification(NotifyCommand.SHOW_HELPTIP,Game.GetLanguageByKey("Des0xC606"));
										return;
								}
									Game.GetAudioManager().PlayUIAudio(1001);
									m_campGrainWndComponent.ClickRob(m_car);		
									this.OnClose();
								
						}
			}
		else
		{
			List<IDCount> idList = new List<IDCount>();
			
			SanGuo.DB.CampBase _idlist = DBStore.instance.getCampBase(501);
			if(_idlist != null)
			{
				// CampBase 501 holds comma-separated id:count pairs, one per purchase in order.
				// Pieces without exactly one colon are skipped, and numbers that fail to parse
				// become 0.
				string[] _temp1 = _idlist.Value.Split(new char[]{','}); 
				idList.Clear();
				for(int i = 0;i < _temp1.Length;++i)
				{
					string[] _temp2 = _temp1[i].Split(new char[]{':'});
					if(_temp2.Length == 2)
					{
						IDCount _count = new IDCount();
						int _id = 0;
						int _count1 = 0;
						int.TryParse(_temp2[0],out _id);
						int.TryParse(_temp2[1] ,out _count1);
						_count.id = _id;
						_count.count = _count1;
						idList.Add(_count);
					}
				}
				
			}
			
			// buycount is the number of robs already bought, so it indexes the price of the next
			// one. Example: with pairs 1:20,2:50 and buycount 1, the price is 50 and the purchase
			// number passed on is 2. With buycount 2 the list is used up and a tip is shown
			// instead.
			if(idList.Count > (int)_campGrainProxy.PropCampGrainInfo.buycount)
			{
				PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_ROB_FOOD, (int)1, idList[(int)_campGrainProxy.PropCampGrainInfo.buycount].count, (int)_campGrainProxy.PropCampGrainInfo.buycount+1);	
				ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("CampGrainUI00000043"), idList[(int)_campGrainProxy.PropCampGrainInfo.buycount].count), Buycount, null, null);
			}
			else
			{
				Facade.Instance.SendNotification(NotifyCommand.SHOW_HELPTIP,Game.GetLanguageByKey("Des0xC60B"));
			}
		}

	}
	
	/// <summary>
	/// Runs when the confirmation is accepted: requests one extra rob and closes the card.
	/// </summary>
	private void Buycount()
	{
		CampGrainProxy _campGainproxty = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy ;
		_campGainproxty.SendReqBuyCampGrainRobCount (1);
		OnClose ();
	}
}
