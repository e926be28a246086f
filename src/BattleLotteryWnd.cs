/*
 * Mediator for the battle lottery window: it subscribes to no notifications and only stores its
 * component when opened.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// 争锋宝箱界面
/// </summary>
public class BattleLotteryWnd : BaseWnd {
    //争锋宝箱界面
    public static string NAME = "BattleLotteryWnd";
    /// <summary>
    /// Empty list, so this mediator receives no notifications.
    /// </summary>
    private List<int> mListNotification = new List<int>();
    private BattleLotteryWndComponent mBattleLotteryWndComp;

    /// <summary>
    /// Passing NAME names the mediator; OpenWnd registers it with the facade only when that name is
    /// non-empty.
    /// </summary>
    public BattleLotteryWnd() : base(NAME) {
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        mBattleLotteryWndComp = WndRootGameobject.GetComponent<BattleLotteryWndComponent>();
    }


    public override void HandleNotification(INotification notification) {
    }
    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }
    protected override void OnClose() {
        base.OnClose();
    }
}
