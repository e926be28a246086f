/// <summary>
/// Notification ids of the artifact, awake and fragment windows. The artifact results are the ids
/// that ArtifactProxy sends on their replies (strengthen, star, wash, saved wash, inherit); ids
/// that pair only inside this holder take 0x301B00+n, a range no other id uses.
/// </summary>
public enum AppNotification
{
	AppErrorNotification = 0x301B01,
	ArtifactBreakGradeFail = 0x301B02,
	ArtifactBreakGradeSucess = ProtoMsgConst.CS_ACK_EQUIP_STAR,
	ArtifactNeedLvExchangeRes = 0x301B04,
	ArtifactWashIsExit = 0x301B05,
	ArtifactWashResult = ProtoMsgConst.CS_ACK_EQUIP_WASH,
	ArtifcatWashSaveReturn = 0x301B07,
	HeroAwakeWndRefresh = 0x301B08,
	RcHeroresetWashArtifactRecover = ProtoMsgConst.CS_ACK_EQUIP_SAVE_WASH_PROPERTY,
	ReceiveArtifactInherit = ProtoMsgConst.CS_ACK_EQUIP_STRENGTH,
	ReceiveArtifactInheritResult = ProtoMsgConst.CS_ACK_EQUIP_INHERIT,
	// HeroProxy sends the fragment conversion reply under its message id.
	RefreshFragTransConvert = 53264,
}
