/*
 * Casts transData to PlayerLvUpProxy.UpgradeData when the window opens and passes it to the root's
 * UI_UpgradeWnd component. The window listens to no notifications, and closing does nothing beyond
 * the base class.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Level-up / upgrade popup; transData is the PlayerLvUpProxy.UpgradeData that says what was
/// upgraded.
/// </summary>
public class UpgradeWnd : BaseWnd
{
    public static string NAME = "UpgradeWnd";

    private UI_UpgradeWnd mUpgradeWndComp;
    /// <summary>
    /// Stays empty, so this window receives no notifications.
    /// </summary>
    private List<int> mListNotification = new List<int>();

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mUpgradeWndComp = WndRootGameobject.GetComponent<UI_UpgradeWnd>();
        // transData must be a PlayerLvUpProxy.UpgradeData, or the cast throws.
        mUpgradeWndComp.Init((PlayerLvUpProxy.UpgradeData)transData);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
