using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

/// <summary>
/// Camp mines window, opened by CampResScene. The component asks for the mine list every 30
/// seconds; CampResProxy's replies redraw the mines.
/// </summary>
public class CampResWnd : BaseWnd
{
    public static string NAME = "CampResWnd";

    /// <summary>
    /// 0 on a normal entry; set while a raid is going on, so the raid view does not ask for the
    /// mine info.
    /// </summary>
    public static int mIsInBattle = 0;

    public HRSceneCampNewResWndComponent mCampResWndCmp;
    private List<int> mListNotification = new List<int>() { 50946, 50948, 50950, 50952, 50954 };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mCampResWndCmp == null)
            return;

        switch (notification.ID)
        {
            case 50946://矿山列表
                mCampResWndCmp.RetrunAckMineInfo();
                break;
            case 50948://解锁
                mCampResWndCmp.RetrunAckUnlockMine();
                break;
            case 50950://收获
                mCampResWndCmp.RetrunAckMineReward();
                break;
            case 50952://升级
                mCampResWndCmp.AckMineLevelUp();
                break;
            case 50954://加速
                mCampResWndCmp.RetrunAckSpeedMine();
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mCampResWndCmp = WndRootGameobject.GetComponent<HRSceneCampNewResWndComponent>();
        // The mine panels start hidden, as the window's prefab holds them, until a mine's menu opens one.
        foreach (string panel in new string[] { "CampResEntry", "CampResUpLv", "CampResSpeed" })
        {
            PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, panel).gameObject.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
