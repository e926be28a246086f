/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// PVEProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// Client-only codes (never on the wire) take 0x300800+n, a range no other id uses.
/// </summary>
public enum EGameEvent
{
	/// <summary>
	/// Whether a member is sent or received is shown by the NET_ID_DEFINE.ID name on its right, not
	/// by its own prefix. The SendReq members are requests, but many Req members hold ack ids:
	/// SGE_ReqPVESweep, for example, is AckPVESweep.
	/// </summary>
	SGE_SendReqBattlePVE = (int)NET_ID_DEFINE.ID.ReqBattlePVE,
	/// <summary>
	/// The battle result arrives as the battle-drop notice, so a handler keyed on this id receives
	/// NotifyBattleDrop.
	/// </summary>
	SGE_BattleResult = (int)NET_ID_DEFINE.ID.NotifyBattleDrop,
	SGE_SendReqPVESweep = (int)NET_ID_DEFINE.ID.ReqPVESweep,
	SGE_ReqPVESweep = (int)NET_ID_DEFINE.ID.AckPVESweep,
	SGE_ReqCarbonBattleGround = (int)NET_ID_DEFINE.ID.ReqCarbonBattleGround,
	SGE_ReqPVEChapBattleGrndMsg = (int)NET_ID_DEFINE.ID.AckCarbonBattleGround,
	SGE_ReqCarbonBattleSubmit = (int)NET_ID_DEFINE.ID.ReqCarbonBattleSubmit,
	SGE_AckCarbonBattleSubmit = (int)NET_ID_DEFINE.ID.AckCarbonBattleSubmit,
	SGE_SendReqOpenChapterBox = (int)NET_ID_DEFINE.ID.ReqChapterBox,
	SGE_ReqOpenChapterBox = (int)NET_ID_DEFINE.ID.AckChapterBox,
	SGE_SendReqChapterList = (int)NET_ID_DEFINE.ID.ReqChapterList,
	SGE_ReqChapterList = (int)NET_ID_DEFINE.ID.AckChapterList,
	SGE_NtyChpaterBox = (int)NET_ID_DEFINE.ID.NtyChapterBox,
	SGE_SendResetPVEFightCount = (int)NET_ID_DEFINE.ID.ReqResetPVEFightCount,
	SGE_ResetPVEFightCount = (int)NET_ID_DEFINE.ID.AckResetPVEFightCount,
	/// <summary>
	/// This trials member takes the current-camp-info notice, and the next two take the trials
	/// battle-ground and battle-submit acks.
	/// </summary>
	SGE_NtyTrialsChampionLuckyCopy = (int)NET_ID_DEFINE.ID.TrialsNtyCurCampInfo,
	SGE_ReqTrialsResult = (int)NET_ID_DEFINE.ID.AckTrialsBattleGround,
	SGE_ReqPkQualifyOneBattleReport = (int)NET_ID_DEFINE.ID.AckTrialsBattleSubmit,
	SGE_ReqOnLeaguePveBattleGround = (int)NET_ID_DEFINE.ID.ReqOnLeaguePveBattleGround,
	SGE_ReqLeagueBattleGroundMsg = (int)NET_ID_DEFINE.ID.AckOnLeaguePveBattleGround,
	SGE_ReqOnLeaguePveBattleSubmit = (int)NET_ID_DEFINE.ID.ReqOnLeaguePveBattleSubmit,
	SGE_ReqActiveTBBattleReport = (int)NET_ID_DEFINE.ID.AckOnLeaguePveBattleSubmit,
	/// <summary>
	/// Setting and getting a buff by key are two separate requests, and only the get has a reply
	/// (SGE_AckKeyBuff).
	/// </summary>
	SGE_SendReqSetKeyBuff = (int)NET_ID_DEFINE.ID.ReqRecordBuffByKey,
	SGE_SendReqGetKeyBuff = (int)NET_ID_DEFINE.ID.ReqGetBuffByKey,
	SGE_AckKeyBuff = (int)NET_ID_DEFINE.ID.AckGetBuffByKey,
	SGE_NtyStaminaReward = (int)NET_ID_DEFINE.ID.NtyStaminaReward,
	SGE_ReqAcitivityBattleGround = (int)NET_ID_DEFINE.ID.ReqAcitivityBattleGround,
	SGE_ReqPVEScenBattleGrndReport = (int)NET_ID_DEFINE.ID.AckAcitivityBattleGround,
	SGE_ReqAcitivityBattleSubmit = (int)NET_ID_DEFINE.ID.ReqAcitivityBattleSubmit,
	SGE_ReqActivePveBattleReport = (int)NET_ID_DEFINE.ID.AckAcitivityBattleSubmit,
	SGE_ReqBattleErrReport = (int)NET_ID_DEFINE.ID.ReqBattleErrReport,
	SGE_ReqMineCampGrndMsg = (int)NET_ID_DEFINE.ID.AckBattleCampRes,
	SGE_ReqCampMineBattleReport = (int)NET_ID_DEFINE.ID.AckGetStarCommitFight,
	/// <summary>
	/// A new client-only code takes the next free n (0x300803). C# accepts two enum members with
	/// the same value without error, so a clash with an existing code would go unnoticed.
	/// </summary>
	SGE_NtyTeamCopyBossBattle = 0x300801,
	SGE_ReqCacheData = 0x300802,
}
