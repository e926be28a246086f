/// <summary>
/// Mall pages.
/// </summary>
public enum MallPage
{
	BP_CHALLENGESHOP = 1,
}
