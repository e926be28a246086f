/// <summary>
/// UI sound ids (AudioManager.PlayUIAudio).
/// </summary>
public static class UIAudio
{
    // 按钮-点击
    public const int COMMON = (int)AudioManager.SoundIDUI.BT_COMMON;
    // 按钮-不可点 (refused / not enough)
    public const int errorMp3 = (int)AudioManager.SoundIDUI.BT_SYS;
    // 关闭窗口
    public const int CLOSE = 700007;
    // 花费钻石成功, as the other diamond spends sound
    public const int SPEND_SUCCESS = 700015;
}
