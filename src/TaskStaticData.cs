/// <summary>
/// The name and description of one daily task, keyed in GamingStaticData.taskData by the task id.
/// </summary>
public class TaskStaticData
{
    public string taskName;
    public string des;
}
