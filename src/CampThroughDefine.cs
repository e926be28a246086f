/// <summary>
/// Notification ids of the camp-through scene. Ids that pair only inside this holder take
/// 0x303F00+n, a range no other id uses.
/// </summary>
public static class CampThroughDefine
{
	public const int SC_CAMPSCENE_UPDATE = 0x303F01;
}
