using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

/// <summary>
/// The reward fly-in (ErrorCodeWnd's ShowItemCoinCollectAnim): an icon for each item or coin
/// got, at the place it was got from (or in a row in the middle), grown a little when asked,
/// then flown into the bag on the left or right and gone. The tips object is made for one show
/// and removes itself at the end, after the owner's callback.
/// </summary>
public class ItemCoinCollectComponent : MonoBehaviour
{
    /// <summary>
    /// Hero ids of the hero card items (Item.ItemSave 7) got and not shown yet: such an item
    /// flies as its hero.
    /// </summary>
    public static List<int> HeroItem = new List<int>();

    // 背包位置(左/右)
    public Transform leftBag;
    public Transform rightBag;

    private const int ICON_DEPTH = 10;
    private const float ICON_SPACE = 110f;
    private const float SCALE_TIME = 0.3f;
    private const float SCALE_UP = 1.3f;
    private const float FLY_TIME = 0.6f;
    private const float FLY_END_SCALE = 0.3f;

    public void ShowAnim(ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        StartCoroutine(PlayAnim(itemCoinCollect));
    }

    private IEnumerator PlayAnim(ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        List<GameObject> icons = new List<GameObject>();
        int num = itemCoinCollect.collects.Count;
        for (int i = 0; i < num; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo info = itemCoinCollect.collects[i];
            GameObject icon = CreateIcon(info);
            if (itemCoinCollect.useItemPos)
            {
                icon.transform.position = info.pos;
            }
            else
            {
                icon.transform.localPosition = new Vector3((i - (num - 1) * 0.5f) * ICON_SPACE, 0f, 0f);
            }
            icon.transform.localScale = info.localScale;
            icons.Add(icon);
        }

        if (itemCoinCollect.playItemScale)
        {
            foreach (GameObject icon in icons)
            {
                TweenScale.Begin(icon, SCALE_TIME, icon.transform.localScale * SCALE_UP);
            }
            yield return new WaitForSeconds(SCALE_TIME);
        }

        Transform bag = itemCoinCollect.bagAnchor == ErrorCodeWnd.POSANCHOR.RIGHT ? rightBag : leftBag;
        Vector3 bagPos = transform.InverseTransformPoint(bag.position);
        foreach (GameObject icon in icons)
        {
            TweenPosition.Begin(icon, FLY_TIME, bagPos);
            TweenScale.Begin(icon, FLY_TIME, Vector3.one * FLY_END_SCALE);
        }
        yield return new WaitForSeconds(FLY_TIME);

        HeroItem.Clear();
        if (itemCoinCollect.playEndCallBack != null)
        {
            itemCoinCollect.playEndCallBack();
        }
        NGUITools.Destroy(gameObject);
    }

    /// <summary>
    /// The icon of one reward (type 0 item, 1 coin, 2 hero fragment, 3 gem fragment), with its
    /// count when more than one.
    /// </summary>
    private GameObject CreateIcon(ErrorCodeWnd.ItemCoinCollectInfo info)
    {
        int id = (int)info.tid;
        IconType type = IconType.ItemIcon;
        switch (info.type)
        {
            case 1:
                type = IconType.CoinIcon;
                break;
            case 2:
                type = IconType.HeroDebrisIcon;
                break;
            case 3:
                type = IconType.GemIcon;
                break;
            default:
                Item item = DBStore.instance.getItem(id);
                if (item != null && item.ItemSave == 7 && HeroItem.Remove(item.ItemPropValue))
                {
                    id = item.ItemPropValue;
                    type = IconType.HeroIcon;
                }
                break;
        }
        GameObject icon = Game.GetResourceManager().GetIconByKey(null, id, type, ICON_DEPTH, IconSize.Fine);
        icon.transform.parent = transform;
        icon.GetComponent<BoxCollider>().enabled = false;
        if (info.count > 1)
        {
            icon.GetComponent<UIIconManager>().SetIconCount(info.count);
        }
        return icon;
    }
}
