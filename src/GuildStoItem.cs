using UnityEngine;

/// <summary>
/// A storage cell: the icon of one item (with its count when more than one) and the item's place
/// in the owner's item list.
/// </summary>
public class GuildStoItem : MonoBehaviour
{
    [HideInInspector]
    public uint ItemID;
    /// <summary>
    /// Index of the item in the owner's item list.
    /// </summary>
    [HideInInspector]
    public int m_index;

    public void Init(uint itemID, int count, int index, float scale)
    {
        ItemID = itemID;
        m_index = index;
        GameObject icon = PublicFunction.SetPic(gameObject, (int)itemID, 20, count > 1 ? count : 0);
        icon.transform.localScale = Vector3.one * scale;
    }
}
