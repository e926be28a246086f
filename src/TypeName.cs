/// <summary>
/// Day or night, the state id that a Rising row draws: 1 is day (CameraWay lights the day maps
/// for 1); any other drawn id is night.
/// </summary>
public enum TypeName
{
	Day = 1,
	Night = 2,
}
