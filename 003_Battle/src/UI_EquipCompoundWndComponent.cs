using UnityEngine;

/// <summary>
/// Mount equipment compound view for one equipment slot; it shows while the slot holds an
/// equipment, and is drawn again after a compound or when the window is refreshed.
/// </summary>
public class UI_EquipCompoundWndComponent : MonoBehaviour
{
    private MountBaseInfo.MountEquipData mEquipData;

    public void EquipClick(MountBaseInfo.MountEquipData equipData)
    {
        mEquipData = equipData;
        RefreshGetItem();
    }

    public void RefreshGetItem()
    {
        gameObject.SetActive(mEquipData != null && mEquipData.equip != null);
    }

    public void SeverItemCompound()
    {
        RefreshGetItem();
    }
}
