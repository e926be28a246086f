using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

/// <summary>
/// Mount view: the mount's name (its skin's), star, grade, growth and fight, and a row for each of
/// its six equipment slots. Feeding, the star and grade rises, wearing an equipment in a slot and a
/// skin change send the proxy's requests when the proxy's state allows them, or tip; every refresh
/// draws the mount info the proxy holds.
/// </summary>
public class MountSceneWndComponent : MonoBehaviour
{
    public UILabel mountName;
    public UILabel mountStar;
    public UILabel mountGrade;
    public UILabel mountGrow;
    public UILabel mountFight;
    public UIGrid equipGrid;
    public GameObject equipItem;
    public UIGrid skinGrid;
    public GameObject skinItem;
    public GameObject feedBtn;
    public GameObject starBtn;
    public GameObject gradeBtn;
    public GameObject skinBtn;
    public GameObject closeBtn;
    public GameObject feedPanel;
    public GameObject equipPanel;
    public GameObject skinPanel;

    private MountBaseInfo mMountInfo;

    void Start()
    {
        equipItem.SetActive(false);
        skinItem.SetActive(false);
        UIEventListener.Get(feedBtn).onClick = MSGFeed;
        UIEventListener.Get(starBtn).onClick = MSGStar;
        UIEventListener.Get(gradeBtn).onClick = MSGGrade;
        UIEventListener.Get(skinBtn).onClick = MSGSkinList;
        UIEventListener.Get(closeBtn).onClick = MSGClose;
    }

    public void SetMountData(MountBaseInfo info)
    {
        mMountInfo = info;
        RefreshMount(info);
    }

    public void RefreshMount(MountBaseInfo info)
    {
        mMountInfo = info;
        Mounts mount = DBStore.instance.getMounts(info.tid);
        Skin skin = DBStore.instance.getSkin((int)info.NSkin);
        mountName.text = skin != null ? Game.GetLanguageByKey(skin.Language) : string.Empty;
        mountStar.text = string.Format(Game.GetLanguageByKey("MountUI001"), info.DWStar);
        mountGrade.text = string.Format(Game.GetLanguageByKey("MountUI002"), info.DWGrade);
        mountGrow.text = string.Format("{0}/{1}", info.grow, mount != null ? mount.Growing : 0);
        mountFight.text = info.mountAllFight.ToString();
        ShowEquip(info);
    }

    public void RefreshMountFeed(MountBaseInfo info)
    {
        RefreshMount(info);
        feedPanel.SetActive(info.feedBl);
    }

    public void RefreshMountEquip(MountBaseInfo info)
    {
        RefreshMount(info);
        equipPanel.SetActive(true);
    }

    public void RefreshMountEquipUpgrade(MountBaseInfo info)
    {
        RefreshMountEquip(info);
    }

    public void RefreshMountEquipInlay(MountBaseInfo info)
    {
        RefreshMountEquip(info);
    }

    public void ChangeSkin()
    {
        skinPanel.SetActive(false);
        RefreshMount(mMountInfo);
    }

    /// <summary>
    /// A row a slot: its equipment's name and whether it is worn, can be worn, waits for the
    /// lord's level or is not in the bag.
    /// </summary>
    private void ShowEquip(MountBaseInfo info)
    {
        ClearGrid(equipGrid);
        List<int> slots = new List<int>(info.mountEquip.Keys);
        slots.Sort();
        for (int i = 0; i < slots.Count; i++)
        {
            MountBaseInfo.MountEquipData data = info.mountEquip[slots[i]];
            if (data.equip == null)
            {
                continue;
            }
            GameObject item = NGUITools.AddChild(equipGrid.gameObject, equipItem);
            item.name = slots[i].ToString();
            item.SetActive(true);
            MountsEquipment equipment = DBStore.instance.getMountsEquipment(data.equip.ID);
            Item itemDB = equipment != null ? DBStore.instance.getItem(equipment.ItemID) : null;
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name").text = itemDB != null ? Game.GetLanguageByKey(itemDB.ItemName) : string.Empty;
            string state = "MountUI006";
            if (data.openBl)
            {
                state = "MountUI003";
            }
            else if (!data.lvBl)
            {
                state = "MountUI005";
            }
            else if (data.compoundBl)
            {
                state = "MountUI004";
            }
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "State").text = Game.GetLanguageByKey(state);
            UIEventListener.Get(item).onClick = MSGEquip;
        }
        equipGrid.Reposition();
    }

    /// <summary>
    /// Wears the slot's equipment: the lord's level must reach the slot's and the bag must hold it;
    /// without it the equipment's compound window opens.
    /// </summary>
    private void MSGEquip(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int slot = int.Parse(go.name);
        MountBaseInfo.MountEquipData data = mMountInfo.mountEquip[slot];
        if (data.openBl)
        {
            return;
        }
        if (!data.lvBl)
        {
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("MountUI007"));
            return;
        }
        if (!data.compoundBl)
        {
            Game.GetUIManager().OpenWnd(EquipCompoundWnd.NAME, true, true, slot, EUILayer.MaxLayer);
            return;
        }
        // The server's slot positions start at 0.
        MountProxy.SendReqUpMount((byte)(slot - 1), data.equip.ID);
    }

    /// <summary>
    /// 喂养: one feed, paid with the mount's feed cost in silver.
    /// </summary>
    private void MSGFeed(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Mounts mount = DBStore.instance.getMounts(mMountInfo.tid);
        if (mount != null && !ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, mount.FeedCost, false))
        {
            return;
        }
        MountProxy.SendReqFeedMount(0);
    }

    /// <summary>
    /// 升星: the bag holds the star's items and a next star exists.
    /// </summary>
    private void MSGStar(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (!mMountInfo.UpgradeStar)
        {
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("MountUI008"));
            return;
        }
        MountProxy.SendReqUpgradeStar((byte)(mMountInfo.DWStar + 1));
    }

    /// <summary>
    /// 升阶: every slot of the grade wears its equipment and a next grade exists.
    /// </summary>
    private void MSGGrade(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (!mMountInfo.UpgradeGrade)
        {
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("MountUI009"));
            return;
        }
        MountProxy.SendReqUpgradeGrade((byte)(mMountInfo.DWGrade + 1));
    }

    /// <summary>
    /// The skins of the mounts, a row each; a tap on one other than the worn one changes to it.
    /// </summary>
    private void MSGSkinList(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        skinPanel.SetActive(true);
        ClearGrid(skinGrid);
        foreach (int id in DBStore.instance.MountsDic().Keys)
        {
            Skin skin = DBStore.instance.getSkin(id);
            if (skin == null)
            {
                continue;
            }
            GameObject item = NGUITools.AddChild(skinGrid.gameObject, skinItem);
            item.name = id.ToString();
            item.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name").text = Game.GetLanguageByKey(skin.Language);
            UIEventListener.Get(item).onClick = MSGSkin;
        }
        skinGrid.Reposition();
    }

    private void MSGSkin(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int skin = int.Parse(go.name);
        if (skin != (int)mMountInfo.NSkin)
        {
            MountProxy.SendReqChangeSkin(skin);
        }
    }

    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(MountWnd.NAME, false);
    }

    private void ClearGrid(UIGrid grid)
    {
        for (int i = grid.transform.childCount - 1; i >= 0; i--)
        {
            NGUITools.DestroyImmediate(grid.transform.GetChild(i).gameObject);
        }
    }
}
