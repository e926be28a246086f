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
    private List<int> mListNotification = new List<int>() {
        (int)NET_ID_DEFINE.ID.AckMineList, (int)NET_ID_DEFINE.ID.AckMineUnlock,
        (int)NET_ID_DEFINE.ID.AckMineHarvest, (int)NET_ID_DEFINE.ID.AckMineLevelUp,
        (int)NET_ID_DEFINE.ID.AckMineSpeedUp };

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
            case (int)NET_ID_DEFINE.ID.AckMineList://矿山列表
                mCampResWndCmp.RetrunAckMineInfo();
                break;
            case (int)NET_ID_DEFINE.ID.AckMineUnlock://解锁
                mCampResWndCmp.RetrunAckUnlockMine();
                break;
            case (int)NET_ID_DEFINE.ID.AckMineHarvest://收获
                mCampResWndCmp.RetrunAckMineReward();
                break;
            case (int)NET_ID_DEFINE.ID.AckMineLevelUp://升级
                mCampResWndCmp.AckMineLevelUp();
                break;
            case (int)NET_ID_DEFINE.ID.AckMineSpeedUp://加速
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
