/*
 * Shows a detail panel for one arena player: name, rank, id and power labels, plus a row of that
 * player's hero icons. Each PlayerInfoMore call destroys the icons from the previous call before
 * building new ones, so m_heroIcons only holds icons this panel created. OnClose destroys them,
 * asks Unity to unload unused assets, and hides the panel.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class ArenaSingleMatchMore : MonoBehaviour
{
    public UILabel m_name;
    public UILabel m_rank;
    public UILabel m_uid;
    public UILabel m_fightValue;
    public float m_firstPosX;
    public float m_iconWidth;
    /// <summary>
    /// Hero icons created by createHeros, kept so they can be destroyed on the next fill or on
    /// close.
    /// </summary>
    private List<GameObject> m_heroIcons = new List<GameObject>();

    public ArenaSingleMatchMore()
    {
    }

    public void PlayerInfoMore(NGTRoleFormInfo player)
    {
        m_name.text = string.Format("[b]{0}", player.showInfo.roleName);
        m_rank.text = string.Format("[b]{0}", player.showInfo.arenaZoneRank);
        m_uid.text = string.Format("[b]ID:{0}", player.showInfo.roleId);
        m_fightValue.text = string.Format("[b]{0}", player.showInfo.mainFormPower);
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The panel shows the local player when the base info's userID equals the row's roleId; in
        // that case the name label is overwritten with the local name.
        bool isSelf = playerProxy.playerBaseInfo.userID == player.showInfo.roleId ? true : false;
        EmbattleProxy emProxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
        if (isSelf)
        {
            m_name.text = string.Format("[b]{0}", playerProxy.playerBaseInfo.name);
        }
        createHeros(player.heros, player.showInfo.campTitle);
    }

    private void createHeros(List<HeroShowInfo> heros, int campTitle)
    {
		destroyHeroIcons();	
		for(int i=0;i<heros.Count;i++)
		{
			// The icon is added even when null, so that m_heroIcons[i] stays paired with heros[i]
			// for the index-based calls below.
			m_heroIcons.Add(Game.GetResourceManager().GetIconByKey(null, (int)heros[i].dwFashionId, IconType.HeroIcon, 10, IconSize.Fine));
			if (m_heroIcons[i] != null)
			{
                m_heroIcons[i].GetComponent<UIIconManager>().SetNewHeroLv(heros[i].level);
                m_heroIcons[i].GetComponent<UIIconManager>().SetPlayerIcon((int)heros[i].dwFashionId, campTitle);
                m_heroIcons[i].GetComponent<UIIconManager>().SetStar((int)heros[i].star);
				Transform iconTransform = m_heroIcons[i].transform;
				iconTransform.parent = gameObject.transform;
				// Icons are laid out left to right from m_firstPosX. With m_firstPosX -200 and
				// m_iconWidth 100, the third hero (i = 2) sits at x = 0.
				iconTransform.localPosition = new Vector3(m_firstPosX + m_iconWidth * i,0,0);
				iconTransform.localRotation = Quaternion.identity;
				iconTransform.localScale = Vector3.one * 0.9f;
			}	
		}
    }

    public void OnClose()
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        destroyHeroIcons();
        // Runs after the icons are destroyed, so their assets can be released.
        Resources.UnloadUnusedAssets();
        gameObject.SetActive(false);
    }

    private void destroyHeroIcons()
    {
        // Every entry is destroyed before the list is cleared; null entries are included, since
        // Destroy is called on each one.
        for (int i = m_heroIcons.Count - 1; i >= 0; i--)
        {
            Destroy(m_heroIcons[i]);
            m_heroIcons[i] = null;
        }
        m_heroIcons.Clear();
    }
}
