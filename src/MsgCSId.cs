/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// TeamPVEProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// Client-only codes (never on the wire) take 0x300700+n, a range no other id uses.
/// </summary>
public static class MsgCSId
{
	/// <summary>
	/// Each request/acknowledge pair takes its value from NET_ID_DEFINE.ID, so renumbering a wire
	/// id there changes the constant here too. Because these are const ints, TeamPVEProxy can use
	/// them as switch case labels, which only compiles while every value used in that switch stays
	/// distinct.
	/// </summary>
	public const int GG_REQ_ROOMCREATE = (int)NET_ID_DEFINE.ID.ReqRoomCreate;
	public const int GG_ACK_ROOMCREATE = (int)NET_ID_DEFINE.ID.AckRoomCreate;
	public const int GG_REQ_ROOMLIST = (int)NET_ID_DEFINE.ID.ReqRoomList;
	public const int GG_ACK_ROOMLIST = (int)NET_ID_DEFINE.ID.AckRoomList;
	public const int GG_REQ_ROOMJOIN = (int)NET_ID_DEFINE.ID.ReqRoomJoin;
	public const int GG_ACK_ROOMJOIN = (int)NET_ID_DEFINE.ID.AckRoomJoin;
	public const int GG_REQ_ROOMREADY = (int)NET_ID_DEFINE.ID.ReqRoomReady;
	public const int GG_ACK_ROOMREADY = (int)NET_ID_DEFINE.ID.AckRoomReady;
	public const int GG_REQ_MATCHINFO = (int)NET_ID_DEFINE.ID.ReqMatchInfo;
	public const int GG_ACK_MATCHINFO = (int)NET_ID_DEFINE.ID.AckMatchInfo;
	public const int GG_REQ_ROOMINFO = (int)NET_ID_DEFINE.ID.ReqRoomInfo;
	public const int GG_ACK_ROOMINFO = (int)NET_ID_DEFINE.ID.AckRoomInfo;
	public const int GG_REQ_ROOMLEAVE = (int)NET_ID_DEFINE.ID.ReqRoomLeave;
	public const int GG_ACK_ROOMLEAVE = (int)NET_ID_DEFINE.ID.AckRoomLeave;
	/// <summary>
	/// The ground get and commit pairs follow the same request-then-acknowledge naming as the room
	/// pairs above, so each request constant has a matching reply constant.
	/// </summary>
	public const int GG_REQ_GETGROUND = (int)NET_ID_DEFINE.ID.ReqGetGround;
	public const int GG_ACK_GETGROUND = (int)NET_ID_DEFINE.ID.AckGetGround;
	public const int GG_REQ_COMMITGROUND = (int)NET_ID_DEFINE.ID.ReqCommitGround;
	public const int GG_ACK_COMMITGROUND = (int)NET_ID_DEFINE.ID.AckCommitGround;
	public const int GG_REQ_RESET = (int)NET_ID_DEFINE.ID.ReqReset;
	public const int GG_ACK_RESET = (int)NET_ID_DEFINE.ID.AckReset;
	/// <summary>
	/// Locking and releasing a target have only acknowledge ids here; this class defines no request
	/// constant for either.
	/// </summary>
	public const int GG_ACK_LOCKTARGET = (int)NET_ID_DEFINE.ID.AckLockTarget;
	public const int GG_ACK_RELEASETARGET = (int)NET_ID_DEFINE.ID.AckReleaseTarget;
	public const int GG_REQ_BASICINFO = (int)NET_ID_DEFINE.ID.ReqBasicInfo;
	public const int GG_ACK_BASICINFO = (int)NET_ID_DEFINE.ID.AckBasicInfo;
	public const int GG_REQ_MONSTERDETAIL = (int)NET_ID_DEFINE.ID.ReqMonsterDetail;
	public const int GG_ACK_MONSTERDETAIL = (int)NET_ID_DEFINE.ID.AckMonsterDetail;
	public const int GG_REQ_GETAWARD = (int)NET_ID_DEFINE.ID.ReqGetAward;
	public const int GG_ACK_GETAWARD = (int)NET_ID_DEFINE.ID.AckGetAward;
	/// <summary>
	/// The first award and the boss pass are also acknowledge-only, with no request constant under
	/// this class.
	/// </summary>
	public const int GG_ACK_FIRSTAWARD = (int)NET_ID_DEFINE.ID.AckFirstAward;
	public const int GG_ACK_PASSBOSS = (int)NET_ID_DEFINE.ID.AckPassBoss;
	public const int GG_REQ_ROOMSUMMARY = (int)NET_ID_DEFINE.ID.ReqRoomSummary;
	public const int GG_ACK_ROOMSUMMARY = (int)NET_ID_DEFINE.ID.AckRoomSummary;
	public const int GG_REQ_GIVEUPAWARD = (int)NET_ID_DEFINE.ID.ReqGiveUpAward;
	public const int GG_ACK_GIVEUPAWARD = (int)NET_ID_DEFINE.ID.AckGiveUpAward;
	public const int GG_ACK_ADVANCEDROOMDEL = (int)NET_ID_DEFINE.ID.AckAdvanceRoomDel;
	/// <summary>
	/// These two ids are not taken from NET_ID_DEFINE.ID. The acknowledge is 0x300701 (n = 1) and
	/// the request is 0x300702 (n = 2), so another client-only code here would take 0x300703.
	/// </summary>
	public const int GG_ACK_ROOMKICK = 0x300701;
	public const int GG_REQ_ROOMKICK = 0x300702;
}
