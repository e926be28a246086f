using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// Mount equipment compound view for one equipment slot: the equipment's name and how many the bag
/// holds, the material that makes it (the item whose CombineResult it is) with "held/needed", and
/// the compound button (PlayerBagProxy.SendCombineItem), which tips while the bag holds too few. It
/// shows while the slot holds an equipment, and is drawn again after a compound or when the window
/// is refreshed.
/// </summary>
public class UI_EquipCompoundWndComponent : MonoBehaviour
{
    public UILabel equipName;
    public UILabel equipCount;
    public UILabel materialName;
    public UILabel materialCount;
    public GameObject compoundBtn;
    public GameObject closeBtn;

    private MountBaseInfo.MountEquipData mEquipData;

    void Start()
    {
        UIEventListener.Get(compoundBtn).onClick = MSGCompound;
        UIEventListener.Get(closeBtn).onClick = MSGClose;
    }

    public void EquipClick(MountBaseInfo.MountEquipData equipData)
    {
        mEquipData = equipData;
        RefreshGetItem();
    }

    public void RefreshGetItem()
    {
        gameObject.SetActive(mEquipData != null && mEquipData.equip != null);
        if (mEquipData == null || mEquipData.equip == null)
        {
            return;
        }
        MountsEquipment equipment = DBStore.instance.getMountsEquipment(mEquipData.equip.ID);
        Item item = equipment != null ? DBStore.instance.getItem(equipment.ItemID) : null;
        equipName.text = item != null ? Game.GetLanguageByKey(item.ItemName) : string.Empty;
        equipCount.text = item != null ? HaveCount(item.ItemID).ToString() : "0";
        Item material = Material();
        materialName.text = material != null ? Game.GetLanguageByKey(material.ItemName) : string.Empty;
        materialCount.text = material != null ? string.Format("{0}/{1}", HaveCount(material.ItemID), material.CombineCount) : string.Empty;
    }

    public void SeverItemCompound()
    {
        RefreshGetItem();
    }

    /// <summary>
    /// 合成: the material's CombineCount make the equipment.
    /// </summary>
    private void MSGCompound(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Item material = Material();
        if (material == null || HaveCount(material.ItemID) < material.CombineCount)
        {
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("EquipUI000025"));
            return;
        }
        PlayerBagProxy.SendCombineItem((uint)material.ItemID, (uint)material.CombineCount, 1);
    }

    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(EquipCompoundWnd.NAME, false);
    }

    /// <summary>
    /// The item the slot's equipment is combined from.
    /// </summary>
    private Item Material()
    {
        MountsEquipment equipment = DBStore.instance.getMountsEquipment(mEquipData.equip.ID);
        if (equipment == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, Item> kv in DBStore.instance.ItemDic())
        {
            if (kv.Value.CombineResult == equipment.ItemID && kv.Value.CombineCount > 0)
            {
                return kv.Value;
            }
        }
        return null;
    }

    private uint HaveCount(int itemID)
    {
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PlayerBagProxy.PackItem packItem;
        if (bagProxy.packItems.TryGetValue((uint)itemID, out packItem))
        {
            return packItem.serverInfo.count;
        }
        return 0;
    }
}
