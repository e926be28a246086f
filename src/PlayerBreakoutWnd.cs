/*
 * Routes notifications for the breakout scene to the HRSceneBreakoutWndComponent that OnOpen
 * fetches from the window's root object. The subscription list groups chat refreshes, NPC and
 * battle-result events, resource and attempt counters, and replies to invade info requests.
 * HandleNotification matches the ID in an else-if chain and calls one method on the component or
 * on its ChatWndComponent. Every branch that touches the component checks it for null first, so a
 * notification that arrives before OnOpen is dropped. Payloads come in notification.Body and are
 * cast to the type each component method expects.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class PlayerBreakoutWnd : BaseWnd
{
    public static string NAME = "PlayerBreakoutWnd";

    public bool mLogSign = false;

    private HRSceneBreakoutWndComponent mMainSceneWndComp;

    /// <summary>
    /// IDs returned through ListNotificationInterests, grouped as chat events, breakout scene
    /// events and invade info replies.
    /// </summary>
    private List<int> mListNotification = new List<int>
    {
        NotifyDefineEx.BREAKOUT_INFO_UI_CHANGE_NTF,
        CommonDefine.CHAT_SHOW_INFO_GET_NTF,
        CommonDefine.CHAT_SHOW_FIGHT_GET_NTF,
        CommonDefine.CHAT_SHOW_ROLE_INFO_ACK,
        CommonDefine.CHAT_INMAP_JUNXUN_SUCCESS_NTF,
        CommonDefine.CHAT_CHANGE_INIT_NTF,

        NotifyDefineEx.BREAKOUT_NPC_ALPHA_NTF,
        NotifyDefineEx.BREAKOUT_NPC_INIT_NTF,
        NotifyDefineEx.BREAKOUT_NPC_DIE_NTF,
        NotifyDefineEx.BREAKOUT_NPC_HURT_NTF,
        NotifyDefineEx.BREAKOUT_WIN_NTF,
        NotifyDefineEx.BREAKOUT_LOST_NTF,
        NotifyDefineEx.BREAKOUT_LOSE_CONDITION_NTF,
        NotifyDefineEx.BREAKOUT_TIMES_CHANGE_NTF,
        NotifyDefineEx.BREAKOUT_TIMES_STATE_CHANGE_NTF,
        NotifyDefineEx.BREAKOUT_WAREHOUSE_RESOURCE_CHANGE_NTF,
        NotifyDefineEx.BREAKOUT_LUMBERMILL_RESOURCE_CHANGE_NTF,
        NotifyDefineEx.BREAKOUT_REMAIN_NPC_NUM_CHANGE_NTF,

        NotifyDefineEx.ACK_GET_INVADE_WAVE_INFO,
        NotifyDefineEx.ACK_GET_INVADEEVENT_INFO,
        NotifyDefineEx.ACK_GET_INVADE_BASIC_INFO,
        NotifyDefineEx.ACK_GET_INVADE_HURT_RANK_FIGHT_AWARD_INFO,
        NotifyDefineEx.ACK_INVADE_FIGHT_AWARD_STATUS,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// The base handler runs first, and then at most one branch runs, because the IDs are tested in
    /// an else-if chain.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == CommonDefine.INVITE_CHAT_SUCCESS_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.ChatWndComponent.ClearAllData10();
                mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
        else if (notification.ID == CommonDefine.CHAT_INMAP_JUNXUN_SUCCESS_NTF)
        {
            // The proxy lookup and the invade status request come before the null check on the
            // component, so SendInvadeStatus(false) is still sent when BarbarianIsOpen is set,
            // even if the window has not opened.
            ChatProxy cProxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;

            if (cProxy.BarbarianIsOpen)
            {
                InvadeProxy Iproxy = Facade.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
                Iproxy.SendInvadeStatus(false);
            }

            if (mMainSceneWndComp != null)
            {
                // GunMain3 picks which of the two partial clears runs before the shared
                // ClearAllData(false) call.
                if (cProxy.GunMain3)
                    mMainSceneWndComp.ChatWndComponent.ClearAllData10();
                else
                    mMainSceneWndComp.ChatWndComponent.ClearAllData11();

                mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
        else if (notification.ID == CommonDefine.PLAYER_LEVEL_UP_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.ChatWndComponent.InitRPGData();
            }
        }
        else if (notification.ID == CommonDefine.CHAT_CHANGE_INIT_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                // ClearAllData1 is called with true here, unlike ClearAllData(false) in the chat
                // reset branches above.
                mMainSceneWndComp.ChatWndComponent.ClearAllData1(true);
            }
        }
        else if (notification.ID == CommonDefine.CHAT_SHOW_ROLE_INFO_ACK)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.ChatWndComponent.AckRolesShowInfo();
            }
        }
        else if (notification.ID == NotifyDefineEx.BREAKOUT_NPC_ALPHA_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                // Body must be a List of SelfMapEnemyData, or this cast throws
                // InvalidCastException; a null Body gives a null list.
                List<HRSceneBreakoutWndComponent.SelfMapEnemyData> sInfo = (List<HRSceneBreakoutWndComponent.SelfMapEnemyData>)notification.Body;
                mMainSceneWndComp.BreakoutNPCBuild(sInfo);
            }
        }
        else if (notification.ID == NotifyDefineEx.BREAKOUT_NPC_INIT_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                // This branch takes the same payload type as the alpha notification but passes it
                // to BreakoutNPCInit instead of BreakoutNPCBuild.
                List<HRSceneBreakoutWndComponent.SelfMapEnemyData> sInfo1 = (List<HRSceneBreakoutWndComponent.SelfMapEnemyData>)notification.Body;
                mMainSceneWndComp.BreakoutNPCInit(sInfo1);
            }
        }
        else if (notification.ID == NotifyDefineEx.BREAKOUT_NPC_DIE_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                // Death events carry a List of InvadeWaveInfoBoom rather than enemy map data.
                List<InvadeWaveInfoBoom> sInfo2 = (List<InvadeWaveInfoBoom>)notification.Body;
                mMainSceneWndComp.BreakoutNPCDie(sInfo2);
            }
        }
        else if (notification.ID == NotifyDefineEx.BREAKOUT_NPC_HURT_NTF)
        {
            // The hurt, win and counter notifications carry no payload and only trigger a refresh
            // on the component.
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.BreakoutGetHurt();
            }
        }
        else if (notification.ID == NotifyDefineEx.BREAKOUT_WIN_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.BreakoutWin();
            }
        }
        else if (notification.ID == NotifyDefineEx.BREAKOUT_LOST_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                // Body is unboxed straight to uint, so the sender must box a uint; a boxed int or
                // a null Body throws here.
                mMainSceneWndComp.BreakoutLost((uint)notification.Body);
            }
        }
        else if (notification.ID == NotifyDefineEx.BREAKOUT_WAREHOUSE_RESOURCE_CHANGE_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.BreakoutLumber();
            }
        }
        else if (notification.ID == NotifyDefineEx.BREAKOUT_TIMES_CHANGE_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.BreakoutTimesChange();
            }
        }
        else if (notification.ID == NotifyDefineEx.BREAKOUT_TIMES_STATE_CHANGE_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.BreakoutTimesStateChange();
            }
        }
        else if (notification.ID == NotifyDefineEx.BREAKOUT_REMAIN_NPC_NUM_CHANGE_NTF)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.BreakoutNPCNumChange();
            }
        }
        else if (notification.ID == NotifyDefineEx.ACK_GET_INVADE_WAVE_INFO) // 入侵波信息
        {
            if (mMainSceneWndComp != null)
            {
                // The ack branches pass no payload to the component.
                mMainSceneWndComp.AckInvadeWaveInfo();
            }
        }
        else if (notification.ID == NotifyDefineEx.ACK_GET_INVADEEVENT_INFO) // 入侵事件信息
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.AckInvadeEventInfo();
            }
        }
        else if (notification.ID == NotifyDefineEx.ACK_GET_INVADE_BASIC_INFO) // 入侵基本信息
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.AckInvadeBasicInfo();
            }
        }
        else if (notification.ID == NotifyDefineEx.ACK_GET_INVADE_HURT_RANK_FIGHT_AWARD_INFO)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.AckInvadeGetFightAward();
            }
        }
        else if (notification.ID == NotifyDefineEx.ACK_INVADE_FIGHT_AWARD_STATUS)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.AckInvadeFightAwardStatus();
            }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);        
        // This is the only assignment of the field; until it runs, every branch above that needs
        // the component does nothing.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneBreakoutWndComponent>();        
    }

    protected override void OnClose()
    {
        // Closing does not reset mMainSceneWndComp.
        base.OnClose();
    }

    void AddEventListener()
    {
    }
}
