/// <summary>
/// Task sub types of the seven-day lists (TaskProxy.TaskType): the seven-day tasks and the
/// carnival tasks.
/// </summary>
public enum TaskSubType
{
	TST_SEVEN_QUEST = 2,
	TST_SEVEN_QUEST_HANDLE = 3,
}
