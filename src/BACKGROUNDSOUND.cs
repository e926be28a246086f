/// <summary>
/// Background music ids (Sound table ids).
/// </summary>
public enum BACKGROUNDSOUND
{
	TALENTCHOOSECARD = 700040,
}
