/// <summary>
/// Notification ids that HeroRecruitProxy sends. Ids that pair only inside this holder take
/// 0x303000+n, a range no other id uses.
/// </summary>
public enum EXEGMSG
{
	EX_MAIN_HEROHALL = 0x303001,
	EX_MAIN_HERORECRUIT = 0x303002,
	EX_MAIN_PROMPT = MsgCommandList.CheckModulePrompt,
}
