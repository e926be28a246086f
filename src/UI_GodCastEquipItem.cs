using UnityEngine;
using SanGuo.DB;

/// <summary>
/// One equipment card of the god-cast panel: the equipment's name at its cast level.
/// </summary>
public class UI_GodCastEquipItem : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel levelLabel;

    public void SetEquipItem(int tid, int lv)
    {
        Equip equip = DBStore.instance.getEquip(tid);
        if (equip != null)
        {
            nameLabel.text = Game.GetLanguageByKey(equip.NameID);
        }
        levelLabel.text = lv.ToString();
    }
}
