/*
 * Shows a top-rank reward popup that can have two pages. Init fills the first page with the zone
 * name, rank, diamond count and a fresh icon. It sets Two when the notification also carries
 * promotion diamonds. OnClose then shows the second page through ShowTwo instead of hiding, and
 * ShowTwo clears Two, so the next close hides the popup.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class ArenaRankReward : MonoBehaviour {

    public UILabel m_desc;
    public UILabel m_Title;
    GameObject m_icon;
    private bool Two = false;
    NtyTopRankReward mTr;

	public void OnClose () 
    {
		Game.GetAudioManager().PlayUIAudio(700007,0f);
        if (Two)
        {
            ShowTwo(mTr);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void Init(NtyTopRankReward tr)
    {
        mTr = tr;

        string caption = Game.GetLanguageByKey(string.Format("ArenaName{0}", tr.zoneId));
        m_desc.text = string.Format(Game.GetLanguageByKey("ArenaTopReward0002"), caption, tr.rank, tr.diamond);
        m_Title.text = Game.GetLanguageByKey("ArenaTopReward0001");
        // Destroys the previous icon first, so repeated calls leave a single icon.
        UnityEngine.GameObject.Destroy(m_icon);
        m_icon = Game.GetResourceManager().GetIconByKey(null, 40000207, IconType.ItemIcon, 10, IconSize.Fine);
        if (tr.promotionDiamond>0)
        {
           Two= true;
        }
        else
        {
            Two= false;
        }
        if (m_icon != null)
        {
            Transform val = m_icon.transform;
            val.parent = base.gameObject.transform;
            // The first page's icon sits 20 units lower; the second page places it at zero.
            val.localPosition = (Vector3.zero + new Vector3(0f,-20,0));
            val.localRotation = Quaternion.identity;
            val.localScale = Vector3.one;
            m_icon.GetComponent<UIIconManager>().SetIconCount((int)tr.diamond);
        }
    }

    public void ShowTwo(NtyTopRankReward tr)
    {
        m_Title.text = Game.GetLanguageByKey("ArenaTopReward0003");
        // The description changes only when zoneId is above the base row 38 value. Below the row
        // 24 value it uses one text, otherwise the other; in all other zones the first page's text
        // stays.
        if (tr.zoneId > int.Parse(DBStore.instance.getArenaBase(38).Value))
        {
            if (tr.zoneId < int.Parse(DBStore.instance.getArenaBase(24).Value))
            {
                m_desc.text = Game.GetLanguageByKey("ArenaTopReward0004", tr.promotionDiamond); 
            }
            else
            {
                m_desc.text = Game.GetLanguageByKey("ArenaTopReward0005", tr.promotionDiamond);
            }
        }
         UnityEngine.GameObject.Destroy(m_icon);
         m_icon = Game.GetResourceManager().GetIconByKey(null, 40000207, IconType.ItemIcon, 10, IconSize.Fine);
         Two = false;
         if (m_icon != null)
         {
             Transform val = m_icon.transform;
             val.parent = base.gameObject.transform;
             val.localPosition = Vector3.zero;
             val.localRotation = Quaternion.identity;
             val.localScale = Vector3.one;
             m_icon.GetComponent<UIIconManager>().SetIconCount((int)tr.promotionDiamond);
         }
    }
}
