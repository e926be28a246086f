/// <summary>
/// Sound ids of the login screens (ids of the same sounds the other windows play as literals).
/// </summary>
public class SoundIDDefine
{
    // 确定按钮
    public const int LOGIN = 1001;
    // 关闭窗口
    public const int UI_LOGINNOTICE = 700007;
}
