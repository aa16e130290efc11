/// <summary>
/// Names the mission kinds; it is a separate enum from com.lantevan.logon.TaskType.
/// </summary>
public enum TaskType  
{
    KeyMission = 0,
    EventMission = 1,
    ChanllengeMission = 2,
    RandomMission = 3,
    EndlessMission = 4
}
/// <summary>
/// Ordered Locked, UnLocked, Finished.
/// </summary>
public enum TaskState   
{
    Locked = 0,
    UnLocked = 1,
    Finished = 2
}

/// <summary>
/// Values start at 1.
/// </summary>
public enum MissionUIType
{
    WorldMap = 1,
    TasksMap = 2
}
