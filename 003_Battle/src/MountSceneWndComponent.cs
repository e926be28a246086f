using UnityEngine;
using SanGuo.DB;

/// <summary>
/// Mount view: the mount's star, its feeding and equipment state; every refresh draws the mount
/// info the proxy holds.
/// </summary>
public class MountSceneWndComponent : MonoBehaviour
{
    public UILabel mountStar;
    public GameObject feedPanel;
    public GameObject equipPanel;
    public GameObject skinPanel;

    private MountBaseInfo mMountInfo;

    public void SetMountData(MountBaseInfo info)
    {
        mMountInfo = info;
        RefreshMount(info);
    }

    public void RefreshMount(MountBaseInfo info)
    {
        mMountInfo = info;
        Mounts mount = DBStore.instance.getMounts((int)info.tid);
        mountStar.text = mount != null ? mount.Star.ToString() : string.Empty;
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
        skinPanel.SetActive(true);
    }
}
