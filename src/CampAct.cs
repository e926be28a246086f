/// <summary>
/// Faction activity counts of an office (CampProxy.GetCampActNum): 1 is the breakthrough count
/// (CampOfficeRight.ThroughNum).
/// </summary>
public class CampAct
{
	public enum EnumKeys
	{
		campAboutCampThrough = 1,
	}
}
