/*
 * Shows an artifact's saved bonus stats and the costs of up to three reroll material tiers, and
 * sends reroll requests for the selected tier. SetWash is the entry point: it stores the equip,
 * fills the stat rows, builds one cost icon per tier, places the artifact icon and reapplies the
 * stored tier highlight. Clicking a cost icon changes the tier through SetType, and both wash
 * buttons read that tier and the stored equip when clicked. SetWash must have run before either
 * wash button is clicked, because both handlers read mEquipBase.
 */
using System;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// Reroll window: shows current bonus stats, the three material tiers and their costs, and sends a
/// single or auto reroll for the selected tier.
/// </summary>
public class ArtifactWashWnd : MonoBehaviour
{
    /// <summary>
    /// Parent of the artifact icon that ShowArtifactIcon places at its origin with unit scale.
    /// </summary>
    public GameObject iconPar;

    /// <summary>
    /// One label per stat row, each with a "Value" child label; rows past the number of stats are
    /// hidden, and stats past the number of rows are not shown.
    /// </summary>
    public UILabel[] propertyS;

    /// <summary>
    /// Parent of the tier 1 cost icon; it must hold a "Sum" label and a "Sprite/Sprite" highlight
    /// child, and the other two tier parents follow the same layout.
    /// </summary>
    public GameObject consumeIconPar1;

    public GameObject consumeIconPar2;

    public GameObject consumeIconPar3;

    /// <summary>
    /// Coin cost label; only the first tier writes it, so when WashId1 is empty it keeps whatever
    /// text it had before.
    /// </summary>
    public UILabel consume;

    ArtifactProxy.EquipBase mEquipBase;

    /// <summary>
    /// Icons kept between SetWash calls and passed back into GetIconByKey on the next call.
    /// </summary>
    GameObject go1, go2, go3, artifactIcon;

    public GameObject washBtn, autoWashBtn;

    /// <summary>
    /// Selected tier, 1 to 3; it persists between SetWash calls, so a new artifact keeps the last
    /// choice.
    /// </summary>
    int type = 1;

    /// <summary>
    /// Handlers are wired once; they read type and mEquipBase at click time, not at wiring time.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(washBtn).onClick = MSGWash;
        UIEventListener.Get(autoWashBtn).onClick = AutoMSGWash;
    }

    void Update()
    {
    }

    public void SetWash(ArtifactProxy.EquipBase equipBase)
    {
        // Must be assigned before ShowProperty, whose fallback branch reads mEquipBase.Artifact.
        mEquipBase = equipBase;
        // vecSteelInfo is the saved stat list, not the pending rolled one.
        ShowProperty(equipBase.ServerEquipInfo.vecSteelInfo);
        ShowConsumeIcon(equipBase);
        ShowArtifactIcon(equipBase);
        // Reapplies the stored tier after the cost icons are rebuilt; on the first call this is
        // tier 1.
        SetType(type);
    }

    void ShowProperty(System.Collections.Generic.List<StEquipIdCount> info)
    {
        // With no stats yet, the names come from the reroll table with every value shown as 0.
        if (info.Count > 0)
        {
            // Row i shows stat i in list order, so the order of vecSteelInfo decides the row
            // order.
            for (int i = 0; i < propertyS.Length ; i++)
            {
                if (i < info.Count)
                {
                    UILabel labelv = PublicFunction.GetComponentByLocalPath<UILabel>(propertyS[i].gameObject, "Value");
                    propertyS[i].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)info[i].dwId).name);
                    labelv.text = string.Format("[b]{0}", info[i].dwCount);
                    propertyS[i].gameObject.SetActive(true);
                }
                else
                {
                    propertyS[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < propertyS.Length ; i++)
            {
                // The fallback takes the names from the ids of the first tier's WashId entries, so
                // an artifact with no saved stats and an empty WashId1 hides every row.
                if (i < mEquipBase.Artifact.WashId1.Count)
                {
                    UILabel labelv = PublicFunction.GetComponentByLocalPath<UILabel>(propertyS[i].gameObject, "Value");
                    propertyS[i].text = Game.GetLanguageByKey(CommonDefine.PropertyType(mEquipBase.Artifact.WashId1[i].id).name);
                    labelv.text = string.Format("[b]{0}", 0);
                    propertyS[i].gameObject.SetActive(true);
                }
                else
                {
                    propertyS[i].gameObject.SetActive(false);
                }
            }
        }
    }

    void ShowConsumeIcon(ArtifactProxy.EquipBase info)
    {
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Only the first entry of each WashId list is read, and only the first cost item and first
        // resource of its reroll row.
        if (info.Artifact.WashId1.Count > 0)
        {
            // The count field of the first WashId entry is used as the key into the reroll table.
            var itemInfo = DBStore.instance.getArtifactWash(info.Artifact.WashId1[0].count);
            if (itemInfo.CostItem.Count > 0)
            {
                go1 = Game.GetResourceManager().GetIconByKey(go1, itemInfo.CostItem[0].id, IconType.ItemIcon,
                    10, IconSize.Thick);
                go1.transform.parent = consumeIconPar1.transform;
                // Cost icons are drawn at 0.9 scale, smaller than the artifact icon.
                go1.transform.localScale = Vector3.one * 0.9f;
                go1.transform.localPosition = Vector3.zero;

                UILabel labelv = PublicFunction.GetComponentByLocalPath<UILabel>(consumeIconPar1, "Sum");
                // Shows owned over needed; for example, holding 2 of an item that costs 3 gives
                // "2/3".
                labelv.text = string.Format("[b]{0}/{1}", bagProxy.GetItemCountByID(itemInfo.CostItem[0].id), itemInfo.CostItem[0].count);
                UIEventListener.Get(go1).onClick = MSGConsumeItem;
                consumeIconPar1.gameObject.SetActive(true);
                // Having exactly the needed count keeps the normal color; for example, 3 of 3 is
                // normal and 2 of 3 is red.
                if (bagProxy.GetItemCountByID(itemInfo.CostItem[0].id) >= itemInfo.CostItem[0].count)
                {
                    labelv.color = new Color32(89, 65, 49, 255);
                }
                else
                {
                    labelv.color = new Color(1, 0, 0);
                }
            }
            else
            {
                // A tier with no item cost hides its whole parent, which also hides its highlight,
                // even if that tier is the selected one.
                consumeIconPar1.gameObject.SetActive(false);
            }

            if (itemInfo.CostResourse.Count > 0)
            {
                // The coin cost turns red when it is above the player's silver; an equal balance
                // stays in the normal color.
                if (itemInfo.CostResourse[0].count <= playerProxy.silver)
                {
                    consume.color = new Color32(89, 65, 49, 255);
                }
                else
                {
                    consume.color = new Color(1, 0, 0);
                }
                consume.text = string.Format("[b]{0}", itemInfo.CostResourse[0].count);
            }
            else
            {
                // A tier with no coin cost shows 0 in the normal color.
                consume.color = new Color32(89, 65, 49, 255);
                consume.text = string.Format("[b]{0}", 0);
            }
        }
        else
        {
            consumeIconPar1.gameObject.SetActive(false);
        }

        // Each tier is gated on its own WashId list having entries,
        // so a list is read only when it is non-empty.
        if (info.Artifact.WashId2.Count > 0)
        {
            // Tier 2 applies the same item-cost rules as tier 1 but never touches the coin label.
            var itemInfo = DBStore.instance.getArtifactWash(info.Artifact.WashId2[0].count);
            if (itemInfo.CostItem.Count > 0)
            {
                go2 = Game.GetResourceManager().GetIconByKey(go2, itemInfo.CostItem[0].id, IconType.ItemIcon,
                   10, IconSize.Thick);
                go2.transform.parent = consumeIconPar2.transform;
                go2.transform.localScale = Vector3.one * 0.9f;
                go2.transform.localPosition = Vector3.zero;

                UILabel labelv = PublicFunction.GetComponentByLocalPath<UILabel>(consumeIconPar2, "Sum");
                labelv.text = string.Format("[b]{0}/{1}", bagProxy.GetItemCountByID(itemInfo.CostItem[0].id), itemInfo.CostItem[0].count);
                if (bagProxy.GetItemCountByID(itemInfo.CostItem[0].id) >= itemInfo.CostItem[0].count)
                {
                    labelv.color = new Color32(89, 65, 49, 255);
                }
                else
                {
                    labelv.color = new Color(1, 0, 0);
                }
                UIEventListener.Get(go2).onClick = MSGConsumeItem;

                consumeIconPar2.gameObject.SetActive(true);
            }
            else
            {
                consumeIconPar2.gameObject.SetActive(false);
            }
        }
        else
        {
            consumeIconPar2.gameObject.SetActive(false);
        }

        //3
        if (info.Artifact.WashId3.Count > 0)
        {
            // Tier 3 follows the tier 2 rules, reading from WashId3 and consumeIconPar3.
            var itemInfo = DBStore.instance.getArtifactWash(info.Artifact.WashId3[0].count);
            if (itemInfo.CostItem.Count > 0)
            {
                go3 = Game.GetResourceManager().GetIconByKey(go3, itemInfo.CostItem[0].id, IconType.ItemIcon,
                  10, IconSize.Thick);
                go3.transform.parent = consumeIconPar3.transform;
                go3.transform.localScale = Vector3.one * 0.9f;
                go3.transform.localPosition = Vector3.zero;

                UILabel labelv = PublicFunction.GetComponentByLocalPath<UILabel>(consumeIconPar3, "Sum");
                labelv.text = string.Format("[b]{0}/{1}", bagProxy.GetItemCountByID(itemInfo.CostItem[0].id), itemInfo.CostItem[0].count);
                if (bagProxy.GetItemCountByID(itemInfo.CostItem[0].id) >= itemInfo.CostItem[0].count)
                {
                    labelv.color = new Color32(89, 65, 49, 255);
                }
                else
                {
                    labelv.color = new Color(1, 0, 0);
                }
                UIEventListener.Get(go3).onClick = MSGConsumeItem;

                consumeIconPar3.gameObject.SetActive(true);
            }
            else
            {
                consumeIconPar3.gameObject.SetActive(false);
            }
        }
        else
        {
            consumeIconPar3.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The artifact icon carries no star or level marks here, unlike the result window.
    /// </summary>
    void ShowArtifactIcon(ArtifactProxy.EquipBase equipBase)
    {
        artifactIcon = Game.GetResourceManager().GetIconByKey(artifactIcon, equipBase.Artifact.Id, IconType.ItemIcon,
         10, IconSize.Thick);
        artifactIcon.transform.parent = iconPar.transform;
        artifactIcon.transform.localScale = Vector3.one;
        artifactIcon.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Shows the highlight only on the chosen tier; any value other than 1 to 3 changes type but
    /// leaves the highlights as they were.
    /// </summary>
    void SetType(int sum)
    {
        type = sum;
        // The highlight sprites are looked up again on each call, so a parent that is rebuilt
        // keeps working.
        UISprite sprite1 = PublicFunction.GetComponentByLocalPath<UISprite>(consumeIconPar1, "Sprite/Sprite");
        UISprite sprite2 = PublicFunction.GetComponentByLocalPath<UISprite>(consumeIconPar2, "Sprite/Sprite");
        UISprite sprite3 = PublicFunction.GetComponentByLocalPath<UISprite>(consumeIconPar3, "Sprite/Sprite");
        switch (type)
        {
            case 1:
                sprite1.gameObject.SetActive(true);
                sprite2.gameObject.SetActive(false);
                sprite3.gameObject.SetActive(false);
                break;
            case 2:
                sprite1.gameObject.SetActive(false);
                sprite2.gameObject.SetActive(true);
                sprite3.gameObject.SetActive(false);
                break;
            case 3:
                sprite1.gameObject.SetActive(false);
                sprite2.gameObject.SetActive(false);
                sprite3.gameObject.SetActive(true);
                break;
        }
    }

    void MSGConsumeItem(GameObject go)
    {
        int tier = 0;
        // The tier comes from the icon parent's name, so those parents must be named "1", "2" and
        // "3"; a non-numeric name gives 0.
        int.TryParse(go.transform.parent.name, out tier);
        SetType(tier);
    }

    void MSGWash(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1007, 0);
        NGReqEquipWash req = new NGReqEquipWash();
        // Sends the selected tier whether or not the cost labels are red; the colors only inform
        // the player, and no check of item or coin counts is made here.
        req.dwWashType = (uint)type;
        // Only the equip id and tier are sent; the request carries no stat values.
        req.qwEquipId = mEquipBase.ServerEquipInfo.qwEquipId;

        ArtifactProxy.SendReqEquipWash(req);
    }

    void AutoMSGWash(GameObject go)
    {
        // The auto window receives "equipId,tier", e.g. "12345,2".
        string content = mEquipBase.ServerEquipInfo.qwEquipId.ToString() + "," + type.ToString();
        Game.GetAudioManager().PlayUIAudio(1007, 0);
        // The reroll itself is not sent here; the auto window gets the id and tier as text and
        // parses them itself.
        Game.GetUIManager().OpenWnd(ArtifactAutoWashWnd.NAME, true, true, content);
    }
}
