/// <summary>
/// Notification ids of the artifact, awake and fragment windows. Ids that pair only inside this
/// holder take 0x301B00+n, a range no other id uses.
/// </summary>
public enum AppNotification
{
	AppErrorNotification = 0x301B01,
	ArtifactBreakGradeFail = 0x301B02,
	ArtifactBreakGradeSucess = 0x301B03,
	ArtifactNeedLvExchangeRes = 0x301B04,
	ArtifactWashIsExit = 0x301B05,
	ArtifactWashResult = 0x301B06,
	ArtifcatWashSaveReturn = 0x301B07,
	HeroAwakeWndRefresh = 0x301B08,
	RcHeroresetWashArtifactRecover = 0x301B09,
	ReceiveArtifactInherit = 0x301B0A,
	ReceiveArtifactInheritResult = 0x301B0B,
	// HeroProxy sends the fragment conversion reply under its message id.
	RefreshFragTransConvert = 53264,
}
