/// <summary>
/// Task states.
/// </summary>
public enum TaskStatus
{
	TASK_OPEN = 1,
	TASK_COMPLETED = 2,
}
