/*
 * Runs the appoint window through its AppointWndComponent, with static flags that any code can
 * read. Each notification is handled only while the root object exists. A repute data reply clears
 * isRefresh, redraws the main and detail panels, and redraws the upgrade panel only when isUpGrade
 * is set. A grade change redraws main and detail; a population money message redraws only the
 * vouchers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class AppointWnd : BaseWnd {

	public static string NAME = "AppointWnd";

    public AppointWndComponent mAppointWndComponent;

    public static int curType = 1;

    public static bool isUpGrade = false;

    public static bool isActivate = false;

    public static bool isRefresh = false;

    List<int> mListNotification = new List<int> { (int)EAllProtocolDefine.PID_REPUTE_DATA_SC, (int)EAllProtocolDefine.PID_REPUTE_GRADE_CHANGE_SC,
        (int)EMessengerType.UI_Refresh_PopulationMoney };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Without braces this check guards the whole if/else-if chain below, so nothing is handled
        // once the root is gone.
        if(WndRootGameobject != null)
        if (notification.ID == (int)EAllProtocolDefine.PID_REPUTE_DATA_SC)
        {
            isRefresh = false;

            mAppointWndComponent.RefreshMainPanel();
            mAppointWndComponent.refreshDetailPanel();

            if (isUpGrade)
            {
                mAppointWndComponent.RefreshPrestigeUpGradePanel();
                // The flag works once: it is cleared after one upgrade-panel refresh, so later
                // data replies skip that panel until it is set again.
                isUpGrade = false;
            }

        }
        else if (notification.ID == (int)EAllProtocolDefine.PID_REPUTE_GRADE_CHANGE_SC)
        {
            mAppointWndComponent.RefreshMainPanel();
            mAppointWndComponent.refreshDetailPanel();
        }
        else if (notification.ID == (int)EMessengerType.UI_Refresh_PopulationMoney)
        {
            mAppointWndComponent.RefreshVochers();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mAppointWndComponent = WndRootGameobject.GetComponent<AppointWndComponent>();

        if (mAppointWndComponent != null)
        {
            mAppointWndComponent.gameObject.SetActive(true);
        }
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
}
