/// <summary>
/// Task sub types.
/// </summary>
public enum TaskSubType
{
	TST_SEVEN_QUEST = 1,
	TST_SEVEN_QUEST_HANDLE = 2,
}
