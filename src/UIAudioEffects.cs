/// <summary>
/// UI sound effect ids, played as (int) through AudioManager.PlayUIAudio.
/// </summary>
public enum UIAudioEffects
{
    // 按钮-点击
    CLICK_COMMON_BTN = (int)AudioManager.SoundIDUI.BT_COMMON,
}
