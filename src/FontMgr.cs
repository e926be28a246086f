/// <summary>
/// NGUI colour codes for label text.
/// </summary>
public class FontMgr
{
    public const string FontColor_Green = "[00ff00]";
    public const string FontColor_Red = "[ff0000]";
    public const string FontColor_Grey = "[808080]";
}
