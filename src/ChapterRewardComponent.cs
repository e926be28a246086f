/*
 * Shows the icon for one item ID as a child of this object, replacing any icon shown before.
 */
using SanGuo.DB;
using UnityEngine;

public class ChapterRewardComponent : MonoBehaviour
{
    public GameObject iconObj;

    void Start()
    {

    }

    void Update()
    {


    }

    public void ShowChapterReward(int i)
    {
        Item itemCfg = DBStore.instance.getItem(i);

        // The old icon is removed first, so an unknown item ID leaves nothing shown.
        if (null != iconObj)
        {
            Destroy(iconObj);
            iconObj = null;
        }

        if (itemCfg != null)
        {
            GameObject icon = null;
            // Item type 4 uses the hero-debris icon kind; every other type uses the item icon
            // kind.
            if (itemCfg.ItemType != 4)
            {
                icon = IconManager.GetInstance().GetIconByKey(null, i, IconType.ItemIcon, 20, IconSize.Thick);
            }
            else
            {
                icon = IconManager.GetInstance().GetIconByKey(null, i, IconType.HeroDebrisIcon, 20, IconSize.Thick);
            }

            iconObj = NGUITools.AddChild(gameObject, icon);

            // Only the child clone is kept; the icon returned by IconManager is destroyed.
            Destroy(icon);

        }
    }
}
