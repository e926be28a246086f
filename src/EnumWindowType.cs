/// <summary>
/// Notification ids that MallProxy sends.
/// </summary>
public enum EnumWindowType
{
	ShowPromptWndTips = NotifyEnum.ShowTextTips,
}
