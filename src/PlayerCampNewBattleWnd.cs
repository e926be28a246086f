/*
 * Passes the nation war replies to HRSceneCampNewBattleWndComponent through one switch on the
 * notification id, and every id in the interest list has its own case. Some replies carry their
 * payload in Body and are cast to the type the component overload expects. The rest pass nothing,
 * and the component acts from its own state. Nothing is routed until OnOpen has found the
 * component on the window root.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

/// <summary>
/// Nation war map window. Each reply that PlayerCampNewBattleProxy announces is passed to the
/// matching part of HRSceneCampNewBattleWndComponent.
/// </summary>
public class PlayerCampNewBattleWnd : BaseWnd
{
    public static string NAME = "PlayerCampNewBattleWnd";

    private HRSceneCampNewBattleWndComponent mMainSceneWndComp;
    /// <summary>
    /// An id added here without a matching case is received and ignored by the switch.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        (int)GAME_CMD.SCID_NGAckCampNewBattleInitData,
        (int)GAME_CMD.SCID_NGAckCampNewBattleOneGroupData,
        (int)GAME_CMD.SCID_NGAckCampNewBattleHit,
        (int)GAME_CMD.SCID_NGAckCampNewBattleOnePointData,
        (int)GAME_CMD.SCID_NGAckCampNewBattleNationalTask,
        (int)GAME_CMD.SCID_NGAckCampNewBattleNationalTaskGetGift,
        (int)GAME_CMD.SCID_NGAckCampNewBattlePutPhantom,
        (int)GAME_CMD.SCID_NGAckCampNewBattleProvocation,
        (int)GAME_CMD.SCID_NGAckCampNewBattleRank,
        (int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskData,
        (int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskGetGift,
        (int)GAME_CMD.SCID_NGAckCampNewBattleFullHp,
        (int)GAME_CMD.SCID_NGAckCampNewBattleGhostInfo,
        (int)GAME_CMD.SCID_NGAckCampNewBattleDeleteGhost,
        (int)GAME_CMD.SCID_NtyCampNewBattleTaskOver,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Replies that arrive before OnOpen, or when the root lacks the component, are dropped.
        if (mMainSceneWndComp == null)
            return;

        switch (notification.ID)
        {
            case (int)GAME_CMD.SCID_NGAckCampNewBattleInitData:
                mMainSceneWndComp.InitActRankData();
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattleOneGroupData:
                // Body is unboxed as uint; a body of any other type throws InvalidCastException
                // here.
                mMainSceneWndComp.InitSelfGroupData((uint)notification.Body);
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattleHit:
                // The hit reply passes a typed message, while the provocation reply below passes a
                // raw byte array to another StartBattle overload.
                mMainSceneWndComp.StartBattle((NGAckCampNewBattleHit)notification.Body);
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattleOnePointData:
                mMainSceneWndComp.OpenPointPanel((NGAckCampNewBattleOnePointData)notification.Body);
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattleNationalTask:
                // National and self task data go to two SetCampTask overloads, chosen by the cast
                // type.
                mMainSceneWndComp.SetCampTask((NGAckCampNewBattleNationalTask)notification.Body);
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskData:
                mMainSceneWndComp.SetCampTask((NGAckCampNewBattleSelfTaskData)notification.Body);
                break;
            // Both gift replies, national and self, share the same GetGift call.
            case (int)GAME_CMD.SCID_NGAckCampNewBattleNationalTaskGetGift:
            case (int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskGetGift:
                mMainSceneWndComp.GetGift();
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattlePutPhantom:
                mMainSceneWndComp.RefreshGolds();
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattleProvocation:
                mMainSceneWndComp.StartBattle((byte[])notification.Body);
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattleRank:
                mMainSceneWndComp.OpenRank();
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattleFullHp:
                mMainSceneWndComp.RetrunAckCampNewBattleFullHp();
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattleGhostInfo:
                mMainSceneWndComp.RetrunAckCampNewBattleGhostInfo();
                break;
            case (int)GAME_CMD.SCID_NGAckCampNewBattleDeleteGhost:
                mMainSceneWndComp.RetrunAckCampNewBattleDeleteGhost();
                break;
            case (int)GAME_CMD.SCID_NtyCampNewBattleTaskOver:
                mMainSceneWndComp.NtyCampNewBattleTaskOver();
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // If the root has no such component, GetComponent returns null and the guard above drops
        // every reply.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneCampNewBattleWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
