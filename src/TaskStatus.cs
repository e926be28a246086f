/// <summary>
/// Task states, as the server sends them (TaskProxy.TaskSatus): open, then done and claimable.
/// </summary>
public enum TaskStatus
{
	TASK_OPEN = 0,
	TASK_COMPLETED = 1,
}
