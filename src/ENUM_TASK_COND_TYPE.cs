/// <summary>
/// Task page types of TaskManager.openTaskPage; TASK_ADVENTURE opens the held tasks.
/// </summary>
public enum ENUM_TASK_COND_TYPE
{
	TASK_ADVENTURE = 1,
}
