/// <summary>
/// Sprite depths of the talent card window.
/// </summary>
public enum ZOrderType
{
	ZOrderType_51 = 51,
}
