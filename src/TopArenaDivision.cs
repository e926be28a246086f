/// <summary>
/// Top arena divisions.
/// </summary>
public enum TopArenaDivision
{
	TopArenaDivision_Win = 1,
	TopArenaDivision_Gold = 2,
	TopArenaDivision_Silver = 3,
}
