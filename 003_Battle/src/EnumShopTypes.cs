/// <summary>
/// Mall shop kinds of MallProxy.
/// </summary>
public enum EnumShopTypes
{
	Mystical = 1,
}
