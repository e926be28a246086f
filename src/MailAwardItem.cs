using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// A cell of a mail's attachment list: the icon of the item or coin attached, with its count.
/// </summary>
public class MailAwardItem : MonoBehaviour
{
    public void InitItemData(NGTMailAttach attach)
    {
        IconType type = DBStore.instance.getItem((int)attach.tid) != null ? IconType.ItemIcon : IconType.CoinIcon;
        GameObject icon = PublicFunction.SetPic(gameObject, (int)attach.tid, 20, (int)attach.count, 0, type);
        icon.GetComponent<BoxCollider>().enabled = false;
    }
}
