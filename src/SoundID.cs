/// <summary>
/// UI sounds of the top arena lineup window: the common button sound (1001, the id of 448
/// PlayUIAudio literals) and the fight button sound (700039, what the top arena embattle window
/// plays when it sends the same fight request).
/// </summary>
public enum SoundID
{
	UI_Btn_Click_common = 1001,
	UI_Btn_Click_Fight = 700039,
}
