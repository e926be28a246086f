/*
 * Fills one reward cell: the icon is drawn through MagicalBoxWndComponent.ShowIcon, the bold
 * localized name takes the item's quality colour, and both glow sprites turn on only for ItemColor
 * above 2; an unknown item ID leaves just the icon.
 */
using UnityEngine;
using SanGuo.DB;

public class MagicalBoxItem : MonoBehaviour
{
    public UISprite m_light;
    public UISprite m_light2;
    public UILabel m_name;
    public GameObject m_icon;

    public void Init(MagicalBoxWndComponent magicalComp, int id, int count)
    {
        magicalComp.ShowIcon(m_icon, id, IconType.ItemIcon, 1f, count);
        Item mItem1 = DBStore.instance.getItem(id);
        if (mItem1 != null)
        {
            m_name.text = "[b]" + Game.GetLanguageByKey(mItem1.ItemName);
            if (mItem1.ItemColor > 2)
            {
                m_light.gameObject.SetActive(true);
                m_light2.gameObject.SetActive(true);
                m_light.color = CommonDefine.HeroEquipColor(mItem1.ItemColor).itemColor;
                m_light2.color = CommonDefine.HeroEquipColor(mItem1.ItemColor).itemColor;
        }
            m_name.color = CommonDefine.HeroEquipColor(mItem1.ItemColor).itemColor;
         }
    }
}
