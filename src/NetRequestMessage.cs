/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// InvadeProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// Client-only codes (never on the wire) take 0x300600+n, a range no other id uses.
/// </summary>
public static class NetRequestMessage
{
	/// <summary>
	/// Requests take Req names and their replies take Get names. The lineup pair is the exception:
	/// its reply is named ResLineupInfo, and both ids come from the RoleFormsInfo members rather
	/// than from Invade ones. NetManager hands a reply on as a notification whose ID is the message
	/// id. So an observer waiting for, say, the reply to ReqInvadeOpen must register under
	/// GetInvadeOpen, not under the request id.
	/// </summary>
	public const int ReqLineupInfo = (int)NET_ID_DEFINE.ID.ReqRoleFormsInfo;
	public const int ResLineupInfo = (int)NET_ID_DEFINE.ID.AckRoleFormsInfo;
	public const int ReqInvadeStatus = (int)NET_ID_DEFINE.ID.ReqInvadeStatus;
	public const int GetInvadeStatus = (int)NET_ID_DEFINE.ID.AckInvadeStatus;
	public const int ReqInvadeOpen = (int)NET_ID_DEFINE.ID.ReqInvadeOpen;
	public const int GetInvadeOpen = (int)NET_ID_DEFINE.ID.AckInvadeOpen;
	public const int ReqInvadeBasicInfo = (int)NET_ID_DEFINE.ID.ReqInvadeBasicInfo;
	public const int GetInvadeBasicInfo = (int)NET_ID_DEFINE.ID.AckInvadeBasicInfo;
	public const int ReqInvadeGetGround = (int)NET_ID_DEFINE.ID.ReqInvadeGetGround;
	public const int GetInvadeGetGround = (int)NET_ID_DEFINE.ID.AckInvadeGetGround;
	public const int ReqInvadeCommitGround = (int)NET_ID_DEFINE.ID.ReqInvadeCommitGround;
	public const int GetInvadeCommitGround = (int)NET_ID_DEFINE.ID.AckInvadeCommitGround;
	public const int ReqInvadeWaveInfo = (int)NET_ID_DEFINE.ID.ReqInvadeWaveInfo;
	public const int GetInvadeWaveInfo = (int)NET_ID_DEFINE.ID.AckInvadeWaveInfo;
	public const int ReqInvadePreBattle = (int)NET_ID_DEFINE.ID.ReqInvadePreBattle;
	public const int GetInvadePreBattle = (int)NET_ID_DEFINE.ID.AckInvadePreBattle;
	public const int ReqInvadeFriendAndRank = (int)NET_ID_DEFINE.ID.ReqInvadeFriendAndRank;
	public const int GetInvadeFriendAndRank = (int)NET_ID_DEFINE.ID.AckInvadeFriendAndRank;
	public const int ReqInvadeBuyAlive = (int)NET_ID_DEFINE.ID.ReqInvadeBuyAlive;
	public const int GetInvadeBuyAlive = (int)NET_ID_DEFINE.ID.AckInvadeBuyAlive;
	public const int ReqInvadeLeave = (int)NET_ID_DEFINE.ID.ReqInvadeLeave;
	public const int GetInvadeLeave = (int)NET_ID_DEFINE.ID.AckInvadeLeave;
	public const int ReqInvadeEventInfo = (int)NET_ID_DEFINE.ID.ReqInvadeEventInfo;
	public const int GetInvadeEventInfo = (int)NET_ID_DEFINE.ID.AckInvadeEventInfo;
	/// <summary>
	/// GetInvadeWaveBoom and GetInvadeFinish have no Req counterpart here. They are Ack ids that
	/// reach observers without any request from this holder. In the same way, the reply to
	/// ReqInvadeHeroDead below is the only way GetInvadeHeroDead arrives.
	/// </summary>
	public const int GetInvadeWaveBoom = (int)NET_ID_DEFINE.ID.AckInvadeWaveBoom;
	public const int GetInvadeFinish = (int)NET_ID_DEFINE.ID.AckInvadeFinish;
	public const int ReqInvadeHeroDead = (int)NET_ID_DEFINE.ID.ReqInvadeHeroDead;
	public const int GetInvadeHeroDead = (int)NET_ID_DEFINE.ID.AckInvadeHeroDead;
	public const int ReqInvadeGetFightAward = (int)NET_ID_DEFINE.ID.ReqInvadeGetFightAward;
	public const int GetInvadeGetFightAward = (int)NET_ID_DEFINE.ID.AckInvadeGetFightAward;
	public const int ReqInvadeFightAwardStatus = (int)NET_ID_DEFINE.ID.ReqInvadeFightAwardStatus;
	public const int GetInvadeFightAwardStatus = (int)NET_ID_DEFINE.ID.AckInvadeFightAwardStatus;
	/// <summary>
	/// These two are client-only and never come from a socket, so NetManager's receive path never
	/// produces them. An observer only sees them if client code dispatches them. They start at
	/// 0x300601, leaving 0x300600 unused, so the next free code is 0x300603.
	/// </summary>
	public const int Error = 0x300601;
	public const int GetInvadeBattle = 0x300602;
}
