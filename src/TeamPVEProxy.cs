/*
 * Keeps the client's team-challenge (room, lobby, battle and reward) state in step with the
 * server. The proxy registers a fixed set of acknowledgement IDs, and HandleMSG sends each
 * incoming notification to its own handler. Most handlers drop a reply whose header error number
 * is not ERR_SUCCEED; otherwise they parse the buffer into the matching ack type, update the one
 * shared PlayerTeamChallenge, and often raise a notification for listeners. The static Send
 * methods build requests, serialize them and send them to SERVER_GG. SendGetGround stores the
 * static FightMonsterID that SendReqTeamBattleSubmit later reads, so a ground request must come
 * before its commit.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using System.IO;
using ProtoBuf;
using System.Collections;


public class TeamPVEProxy : NetProxy
{
	#region Singleton
	/// <summary>
	/// Created once in the constructor and changed by every ack handler that parses a reply;
	/// outside code reaches it only through the read-only TeamChallenge property.
	/// </summary>
	private PlayerTeamChallenge teamChallenge;
	/// <summary>
	/// Static, so it is shared by all instances. SendGetGround writes it and
	/// SendReqTeamBattleSubmit reads it; it stays 0 until the first ground request.
	/// </summary>
	public static uint FightMonsterID;
	public static string NAME = "TeamPVEProxy";
	public TeamPVEProxy() : base(NAME)
	{
		teamChallenge = new PlayerTeamChallenge();
		// A reply ID needs both an entry in this list and a case in HandleMSG to be handled; an
		// entry with no case reaches the default branch and is ignored.
		mListMSGInitersts = new List<int> { MsgCSId.GG_ACK_ROOMCREATE, MsgCSId.GG_ACK_ROOMLIST, MsgCSId.GG_ACK_ROOMJOIN, MsgCSId.GG_ACK_ROOMREADY,
			MsgCSId.GG_ACK_ROOMKICK, MsgCSId.GG_ACK_ROOMINFO, MsgCSId.GG_ACK_ROOMLEAVE, MsgCSId.GG_ACK_BASICINFO, MsgCSId.GG_ACK_GETGROUND,
			MsgCSId.GG_ACK_COMMITGROUND, MsgCSId.GG_ACK_MATCHINFO, MsgCSId.GG_ACK_RESET, MsgCSId.GG_ACK_LOCKTARGET, MsgCSId.GG_ACK_RELEASETARGET,
			MsgCSId.GG_ACK_ROOMSUMMARY, MsgCSId.GG_ACK_MONSTERDETAIL, MsgCSId.GG_ACK_GETAWARD, MsgCSId.GG_ACK_PASSBOSS, MsgCSId.GG_ACK_FIRSTAWARD,
			MsgCSId.GG_ACK_GIVEUPAWARD, MsgCSId.GG_ACK_ADVANCEDROOMDEL };
	}
    public PlayerTeamChallenge TeamChallenge
    {
        get { return teamChallenge; }
    }

    #endregion

    List<int> mListMSGInitersts;
    /// <summary>
    /// Returns the field itself, so a caller that changes this list also changes what the proxy
    /// listens for.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);

        // Every case below reads tEventBody.head, so the notification body is expected to be a
        // NetEventData.
        NetEventData tEventBody = notification.Body as NetEventData;
        switch (notification.ID)
        {
            #region 征战天下
            case MsgCSId.GG_ACK_ROOMCREATE:
                HandleRoomCreate(tEventBody);
                break;
            case MsgCSId.GG_ACK_ROOMLIST:
                HandleRoomList(tEventBody);
                break;
            case MsgCSId.GG_ACK_ROOMJOIN:
                HandleRoomJoin(tEventBody);
                break;
            case MsgCSId.GG_ACK_ROOMREADY:
                HandleRoomReady(tEventBody);
                break;
            case MsgCSId.GG_ACK_ROOMKICK:
                HandleRoomKick(tEventBody);
                break;
            case MsgCSId.GG_ACK_ROOMINFO:
                HandleRoomInfo(tEventBody);
                break;
            case MsgCSId.GG_ACK_ROOMLEAVE:
                HandleRoomLeave(tEventBody);
                break;
            case MsgCSId.GG_ACK_BASICINFO:
                HandleBasicInfo(tEventBody);
                break;
            case MsgCSId.GG_ACK_GETGROUND:
                // The battle flag is set only on success, and the same notification is then raised
                // again with the original body attached; a failed reply is dropped silently.
                if (tEventBody.head.uMsgErrno == (uint)ErrorCode.ERR_SUCCEED)
                {
                    HandleGetGround();
                    SendNotification(MsgCSId.GG_ACK_GETGROUND, tEventBody);
                }
                break;
            case MsgCSId.GG_ACK_COMMITGROUND:
                // The test is reversed here: only a failed commit is forwarded to listeners, and a
                // successful commit raises nothing from this proxy.
                if (tEventBody.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
                {
                    SendNotification(MsgCSId.GG_ACK_COMMITGROUND, tEventBody);
                }
                break;
            case MsgCSId.GG_ACK_MATCHINFO:
                HandleMatchInfo(tEventBody);
                break;
            case MsgCSId.GG_ACK_RESET:
                HandleReset(tEventBody);
                break;
            case MsgCSId.GG_ACK_LOCKTARGET:
                HandleLockTarget(tEventBody);
                break;
            case MsgCSId.GG_ACK_RELEASETARGET:
                HandleReleaseTarget(tEventBody);
                break;
            case MsgCSId.GG_ACK_ROOMSUMMARY:
                HandleRoomSummary(tEventBody);
                break;
            case MsgCSId.GG_ACK_MONSTERDETAIL:
                HandleRoomMonsterDetail(tEventBody);
                break;
            case MsgCSId.GG_ACK_GETAWARD:
                HandleGetAward(tEventBody);
                break;
            case MsgCSId.GG_ACK_PASSBOSS:
                HandlePassBoss(tEventBody);
                break;
            case MsgCSId.GG_ACK_FIRSTAWARD:
                HandleFirstAward(tEventBody);
                break;
            case MsgCSId.GG_ACK_GIVEUPAWARD:
                HandleGiveUpAward(tEventBody);
                break;
            case MsgCSId.GG_ACK_ADVANCEDROOMDEL:
                HandleAdvanceRoomDel(tEventBody);
                break;
            #endregion
            // IDs that have no case are ignored.
            default:
                break;
        }
    }
    #region ZhengzhanTianxia

    /// <summary>
    /// Has no payload to parse. On success it clears the room through AckRoomDel before raising a
    /// notification with no body.
    /// </summary>
    private void HandleAdvanceRoomDel(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        teamChallenge.AckRoomDel();
        SendNotification(MsgCSId.GG_ACK_ADVANCEDROOMDEL);
    }
    /// <summary>
    /// Has no payload. On success it tells the challenge state that the reward was given up, then
    /// notifies.
    /// </summary>
    private void HandleGiveUpAward(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        teamChallenge.GiveUpAward();
        SendNotification(MsgCSId.GG_ACK_GIVEUPAWARD);
    }

    /// <summary>
    /// Has no payload. On success the team reward held in the challenge state is cleared, then
    /// listeners are notified.
    /// </summary>
    private void HandleGetAward(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        teamChallenge.ClearTeamReward();
        SendNotification(MsgCSId.GG_ACK_GETAWARD);
    }

    /// <summary>
    /// The room ID is cast to int before it is stored. The creation window is closed before the
    /// notification is raised, so listeners run after that window is gone.
    /// </summary>
    private void HandleRoomCreate(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckRoomCreate tmpack = new NGAckRoomCreate();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckRoomCreate((int)tmpack.roomId);
        Game.GetUIManager().CloseWnd(TeamEstablishRoomWnd.NAME);
        SendNotification(MsgCSId.GG_ACK_ROOMCREATE);
    }

    private void HandleRoomList(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckRoomList tmpack = new NGAckRoomList();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckRoomList(tmpack.roomlist);
        SendNotification(MsgCSId.GG_ACK_ROOMLIST);
    }

    /// <summary>
    /// A failed join requests the room list again for the current lobby type with refresh 0, so the
    /// lobby list is reloaded. A successful join stores the member data and sends the camp
    /// sign-change request, but raises no notification of its own.
    /// </summary>
    private void HandleRoomJoin(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
        {
            SendRoomList((uint)teamChallenge.getRoomLobby.GetLobbyType, 0);
            return;
        }
        NGAckRoomJoin tmpack = new NGAckRoomJoin();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckRoomJoin(tmpack.member);
        PlayerCampNewBattleProxy.SendReqCampNewBattleChangeSign();
    }

    /// <summary>
    /// Passes the whole parsed ack to the challenge state and raises no notification.
    /// </summary>
    private void HandleRoomReady(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckRoomReady tmpack = new NGAckRoomReady();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckRoomReady(tmpack);
    }

    private void HandleRoomKick(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckRoomKick tmpack = new NGAckRoomKick();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckRoomKick(tmpack.uid);
        // Raises the ROOMCREATE notification, not a kick one, so listeners for ROOMCREATE also
        // refresh after a kick; leave and basic-info do the same.
        SendNotification(MsgCSId.GG_ACK_ROOMCREATE);
    }

    private void HandleRoomInfo(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckRoomInfo tmpack = new NGAckRoomInfo();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckRoomInfo(tmpack);
    }

    private void HandleRoomLeave(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckRoomLeave tmpack = new NGAckRoomLeave();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckRoomLeave(tmpack);
        this.SendNotification(MsgCSId.GG_ACK_ROOMCREATE);
    }

    private void HandleBasicInfo(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckBasicInfo tmpack = new NGAckBasicInfo();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckBasicInfo(tmpack);
        this.SendNotification(MsgCSId.GG_ACK_ROOMCREATE);
    }

    private void HandleMatchInfo(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckMatchInfo tmpack = new NGAckMatchInfo();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckMatchInfo(tmpack);
        this.SendNotification(MsgCSId.GG_ACK_MATCHINFO);
    }

    /// <summary>
    /// Reads no payload and raises no notification; only the local reset state changes.
    /// </summary>
    private void HandleReset(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        teamChallenge.AckRest();
      
    }

    /// <summary>
    /// Lock-target and release-target hand the parsed ack straight to the challenge state without
    /// raising a notification.
    /// </summary>
    private void HandleLockTarget(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckLockTarget tmpack = new NGAckLockTarget();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckLockTarget(tmpack);
    }

    private void HandleReleaseTarget(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckReleaseTarget tmpack = new NGAckReleaseTarget();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckReleaseTarget(tmpack);
    }

    /// <summary>
    /// Only the room list from the summary is stored, and listeners are then told through
    /// ROOMSUMMARY.
    /// </summary>
    private void HandleRoomSummary(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckRoomSummary tmpack = new NGAckRoomSummary();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckRoomSummary(tmpack.roomlist);
        SendNotification(MsgCSId.GG_ACK_ROOMSUMMARY);
    }

    /// <summary>
    /// The parsed monster-detail ack goes to AckMonsterHp; no notification follows.
    /// </summary>
    private void HandleRoomMonsterDetail(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckMonsterDetail tmpack = new NGAckMonsterDetail();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckMonsterHp(tmpack);
    }

    /// <summary>
    /// The parsed pass-boss ack is handed over unchanged, with no notification.
    /// </summary>
    private void HandlePassBoss(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckPassBoss tmpack = new NGAckPassBoss();
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckPossBoss(tmpack);
    }

    private void HandleFirstAward(NetEventData data)
    {
        if (data.head.uMsgErrno != (uint)ErrorCode.ERR_SUCCEED)
            return;
        NGAckFirstAward tmpack = new NGAckFirstAward();
        // Buff2HexText is called on the raw buffer before it is parsed, and nothing from that call
        // is used here.
        Game.GetNetManager().Buff2HexText(data.buf);
        CommonFunc.ReadMSGByStream(tmpack, data.buf);
        teamChallenge.AckFirstAward(tmpack.awards);
    }

    /// <summary>
    /// Called only from the successful GETGROUND case, to set the battle flag in the challenge
    /// state.
    /// </summary>
    private void HandleGetGround()
    {
        teamChallenge.SetBattleBl(true);
    }
    /// <summary>
    /// The freshly made request is replaced by the caller's object at once, so the caller's
    /// instance is what gets serialized.
    /// </summary>
    public static void SendRoomCreate(NGReqRoomCreate data)
    {
        NGReqRoomCreate tmpReq = new NGReqRoomCreate();
        tmpReq = data;
        System.IO.MemoryStream tMS = CommonFunc.GetMSGStream(tmpReq);
        Game.GetNetManager().SendProtocolToGS(tMS, MsgCSId.GG_REQ_ROOMCREATE, (int)ServerType.SERVER_GG);
        tmpReq = null;
        tMS = null;
    }

    /// <summary>
    /// The type argument goes into the bossid field. refresh defaults to 0, and that is the value a
    /// failed join uses.
    /// </summary>
    public static void SendRoomList(uint type,byte refresh=0)
    {
        NGReqRoomList tmpReq = new NGReqRoomList();
        tmpReq.bossid = type;
        tmpReq.refresh = refresh;
        System.IO.MemoryStream tMS = CommonFunc.GetMSGStream(tmpReq);
        Game.GetNetManager().SendProtocolToGS(tMS, MsgCSId.GG_REQ_ROOMLIST, (int)ServerType.SERVER_GG);
        tmpReq = null;
        tMS = null;
    }

    /// <summary>
    /// Both the room ID and the boss ID are needed, so the server can tell which boss lobby the
    /// room is in.
    /// </summary>
    public static void SendRoomJoin(uint roomID,uint bossid)
    {
        NGReqRoomJoin tmpReq = new NGReqRoomJoin();
        tmpReq.roomId = roomID;
        tmpReq.bossid = bossid;
        System.IO.MemoryStream tMS = CommonFunc.GetMSGStream(tmpReq);
        Game.GetNetManager().SendProtocolToGS(tMS, MsgCSId.GG_REQ_ROOMJOIN, (int)ServerType.SERVER_GG);
        tmpReq = null;
        tMS = null;
    }

    /// <summary>
    /// The status byte is sent as given; the reply is applied in HandleRoomReady.
    /// </summary>
    public static void SendRoomReady(byte type)
    {
        NGReqRoomReady tmpReq = new NGReqRoomReady();
        tmpReq.status = type;
        System.IO.MemoryStream tMS = CommonFunc.GetMSGStream(tmpReq);
        Game.GetNetManager().SendProtocolToGS(tMS, MsgCSId.GG_REQ_ROOMREADY, (int)ServerType.SERVER_GG);
        tmpReq = null;
        tMS = null;
    }

    /// <summary>
    /// forbbiden is passed through unchanged with the target uid.
    /// </summary>
    public static void SendKickMember(uint uid,byte forbbiden)
    {
        NGReqRoomKick tmpReq = new NGReqRoomKick();
        tmpReq.uid = uid;
        tmpReq.forbbiden = forbbiden;
        System.IO.MemoryStream tMS = CommonFunc.GetMSGStream(tmpReq);
        Game.GetNetManager().SendProtocolToGS(tMS, MsgCSId.GG_REQ_ROOMKICK, (int)ServerType.SERVER_GG);
        tmpReq = null;
        tMS = null;
    }

    /// <summary>
    /// Requests like this one send a null stream, so the message carries only its ID and no body.
    /// </summary>
    public static void SendRoomInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, MsgCSId.GG_REQ_ROOMINFO, (int)ServerType.SERVER_GG);
    }

    public static void SendRoomLeave()
    {
        Game.GetNetManager().SendProtocolToGS(null, MsgCSId.GG_REQ_ROOMLEAVE, (int)ServerType.SERVER_GG);
    }

    public static void SendReset()
    {
        Game.GetNetManager().SendProtocolToGS(null, MsgCSId.GG_REQ_RESET, (int)ServerType.SERVER_GG);
    }

    public static void SendBasicInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, MsgCSId.GG_REQ_BASICINFO, (int)ServerType.SERVER_GG);
    }

    public static void SendMatchInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, MsgCSId.GG_REQ_MATCHINFO, (int)ServerType.SERVER_GG);
    }

    /// <summary>
    /// An empty list sends a summary request with no room IDs, and a null list throws at the Count
    /// check. The Count test only skips the loop, which already runs zero times for an empty list.
    /// </summary>
    public static void SendRoomSummary(List<uint> roomID)
    {
        NGReqRoomSummary tmpReq = new NGReqRoomSummary();
        if (roomID.Count > 0)
        {
            for (int i = 0; i < roomID.Count; i++)
            {
                tmpReq.roomids.Add(roomID[i]);
            }
        }
        System.IO.MemoryStream tMS = CommonFunc.GetMSGStream(tmpReq);
        Game.GetNetManager().SendProtocolToGS(tMS, MsgCSId.GG_REQ_ROOMSUMMARY, (int)ServerType.SERVER_GG);
        tmpReq = null;
        tMS = null;
    }

    public static void SendRoomMonsterDetail(uint monsterID)
    {
        NGReqMonsterDetail tmpReq = new NGReqMonsterDetail();
        tmpReq.monsterID = monsterID;
        System.IO.MemoryStream tMS = CommonFunc.GetMSGStream(tmpReq);
        Game.GetNetManager().SendProtocolToGS(tMS, MsgCSId.GG_REQ_MONSTERDETAIL, (int)ServerType.SERVER_GG);
        tmpReq = null;
        tMS = null;
    }

    /// <summary>
    /// FightMonsterID is set before sending, so it holds the new monster ID even if the server
    /// later rejects the ground request.
    /// </summary>
    public static void SendGetGround(NGReqGetGround info)
    {
        NGReqGetGround tmpReq = new NGReqGetGround();
        tmpReq = info;
        FightMonsterID = tmpReq.monsterID;
        System.IO.MemoryStream tMS = CommonFunc.GetMSGStream(tmpReq);
        Game.GetNetManager().SendProtocolToGS(tMS, MsgCSId.GG_REQ_GETGROUND, (int)ServerType.SERVER_GG);
        tmpReq = null;
        tMS = null;
    }

    /// <summary>
    /// buffLen is the buffer length cast to ushort, so a length above 65535 wraps around: for
    /// example, 70000 bytes gives a buffLen of 4464. A null buffer throws at buff.Length. The
    /// monster ID comes from the last SendGetGround call, or 0 if there was none.
    /// </summary>
    public static void SendReqTeamBattleSubmit(byte[] buff)
    {
        NGReqCommitGround tmpReq = new NGReqCommitGround();
        tmpReq.record = buff;
        tmpReq.buffLen = (ushort)buff.Length;
        tmpReq.monsterID = FightMonsterID;
        System.IO.MemoryStream tMS = CommonFunc.GetMSGStream(tmpReq);
        Game.GetNetManager().SendProtocolToGS(tMS, MsgCSId.GG_REQ_COMMITGROUND, (int)ServerType.SERVER_GG);
        tMS = null;
        tmpReq = null;
    }

    /// <summary>
    /// Sent with no body. A successful reply clears the team reward in HandleGetAward.
    /// </summary>
    public static void SendReqGetAward()
    {
        Game.GetNetManager().SendProtocolToGS(null, MsgCSId.GG_REQ_GETAWARD, (int)ServerType.SERVER_GG);
    }

    /// <summary>
    /// Sent with no body. A successful reply reaches HandleGiveUpAward, which updates the challenge
    /// state before notifying.
    /// </summary>
    public static void SendReqGiveUpAward()
    {
        Game.GetNetManager().SendProtocolToGS(null, MsgCSId.GG_REQ_GIVEUPAWARD, (int)ServerType.SERVER_GG);
    }
    #endregion
}
