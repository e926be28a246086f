/*
 * Opens the mount upgrade panel by passing the ID in transData to the UI_MountUpgradeWnd component
 * on the window root, then activating that root; with null transData or no component, the root is
 * not activated here.
 */
using UnityEngine;

public class MountUpgradeWnd : BaseWnd
{
    public static string Name = "MountUpgradeWnd";
    private UI_MountUpgradeWnd mMountUpgradeComp;

    public MountUpgradeWnd()
        : base(Name)
    {
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMountUpgradeComp = WndRootGameobject.GetComponent<UI_MountUpgradeWnd>();
        if (transData != null)
        {
            int MountID = 0;
            // A value that does not parse as an int leaves MountID at 0, and 0 is still passed to
            // SetMountData.
            int.TryParse(transData.ToString(), out MountID);
            if (mMountUpgradeComp != null)
            {
                mMountUpgradeComp.SetMountData(MountID);
                WndRootGameobject.SetActive(true);
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();

    }
}
