/// <summary>
/// Notification ids that MallProxy sends.
/// </summary>
public enum EnumWindowType
{
	ShowPromptWndTips = (int)NotifyEnum.ShowTextTips,
}
