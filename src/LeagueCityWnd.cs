/*
 * Mediates the league city war window. It subscribes to city info, attacker member counts, siege
 * start, two invite-closing IDs, defence refresh, war-chat events and camp-point refresh. The
 * switch sends each one to UI_LeagueCityWnd, to its mUILegionWarCommonPart, or to that part's
 * ChatWndComponent. OnOpen fetches the component and initializes at once from whatever
 * LeagueFightProxy already holds.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class LeagueCityWnd : BaseWnd {
    public static string NAME = "LeagueCityWnd";

    public UI_LeagueCityWnd m_league;
    /// <summary>
    /// The two bare numbers must match the case labels below, where both lead to CloseInvoke.
    /// </summary>
    private List<int> mListNotification = new List<int>() {
        NotifyConst.RES_LF_CITY_INFO, NotifyConst.RES_LF_ATT_MEM_INFO, NotifyConst.RES_LF_CHALLENGE_CITY_START, 56097, 56123,
        NotifyConst.RES_DEF_TIMES, NotifyConst.NOTIFY_EXIT_LG_WAR_CHAT_ROLE, NotifyConst.NOTIFY_EXIT_LG_WAR_CHAT,
        NotifyConst.NOTIFY_ADD_LG_WAR_CHAT, NotifyConst.NOTIFY_UPDATE_LG_WAR_CHAT, NotifyConst.NOTIFY_UPDATE_LG_WAR_CHAT_ROLE,
        NotifyConst.RefreshLegionCampPoint,
    };

    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification) {
        base.HandleNotification(notification);
        switch (notification.ID) {
        case NotifyConst.RES_LF_CITY_INFO:
            // m_league is set only in OnOpen, so a notification arriving before the window opens
            // is skipped.
            if (WndRootGameobject != null) {
                if (m_league != null) {
                    m_league.Init();
                }
            }
            break;
        case NotifyConst.RES_LF_ATT_MEM_INFO:       //攻方在线人数
            if (WndRootGameobject != null) {
                if (m_league != null) {
                    m_league.SetUserList();
                }
            }
            break;
        case NotifyConst.RES_LF_CHALLENGE_CITY_START: //开始攻城
            if (WndRootGameobject != null) {
                if (m_league != null) {
                    m_league.UserAlive();
                }
            }
            break;
        case 56097:
        case 56123://关闭邀请
            if (WndRootGameobject != null) {
                if (m_league != null) {
                    m_league.CloseInvoke();
                }
            }
            break;
        case NotifyConst.RES_DEF_TIMES://守城刷新
            if (WndRootGameobject != null) {
                if (m_league != null) {
                    m_league.mUILegionWarCommonPart.InitDataMainScene();
                }
            }
            break;
        case NotifyConst.NOTIFY_EXIT_LG_WAR_CHAT_ROLE://联盟
            if (m_league != null) {
                // Clears with ClearAllData10 and then ClearAllData(false). The general war-chat
                // exit below picks between 10 and 11 instead.
                m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData10();
                m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData(false);
            }
            break;
        case NotifyConst.NOTIFY_EXIT_LG_WAR_CHAT:
            if (m_league != null) {
                ChatProxy data = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
                // The ChatProxy flag GunMain3 picks ClearAllData10 when true and ClearAllData11
                // otherwise. Both paths then call ClearAllData(false).
                if (data.GunMain3) {
                    m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData10();
                }
                else {
                    m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData11();
                }
                m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData(false);
            }
            break;
        case NotifyConst.NOTIFY_ADD_LG_WAR_CHAT:
            if (m_league != null) {
                m_league.mUILegionWarCommonPart.ChatWndComponent.InitRPGData();
            }
            break;
        case NotifyConst.NOTIFY_UPDATE_LG_WAR_CHAT:
            if (m_league != null) {
                m_league.mUILegionWarCommonPart.ChatWndComponent.AckRolesShowInfo();
            }
            break;
        case NotifyConst.NOTIFY_UPDATE_LG_WAR_CHAT_ROLE://联盟
            if (m_league != null) {
                m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData1(true);
            }
            break;
        case NotifyConst.RefreshLegionCampPoint:
            // This case has no null check, so it relies on OnOpen having already set m_league.
            m_league.mUILegionWarCommonPart.RefreshGolds();
            break;
        default:
            break;
        }
    }

    protected override void OnClose() {
        base.OnClose();
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        m_league = WndRootGameobject.GetComponent<UI_LeagueCityWnd>();
        LeagueFightProxy data = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (WndRootGameobject != null) {
            if (m_league != null) {
                // The proxy may already hold city and member data from earlier replies, so the
                // window fills in without waiting for RES_LF_CITY_INFO or RES_LF_ATT_MEM_INFO.
                if (data.cityInfo != null) {
                    m_league.Init();
                }
                if (data.userInfoList != null) {
                    m_league.SetUserList();
                }
            }
        }
    }
}
