/*
 * A static event hub for the mission screens. Each method raises its event only when it has
 * subscribers, so a call with no listener does nothing else. SelectFriend is the exception: it
 * always stores the friend's info in NetWorkData.carryFriend, but hides the item's fpBottom only
 * after the event has been raised.
 */
using System;

public class MissionUIControler
{
    public static MissionUIType toMissionType = MissionUIType.WorldMap;

    public static event Action<int> delegateOnMissionSelected;

    public static event Action<FriendItem> delegateOnFriendSelected;

    public static event Action delegateOnStartFight;

    public static event Action<EventOnTaskPrefab> delegateOnTaskSelected;

    public static event Action<int> delegateOnNextTask;

    public static void SelectMission(int series)
    {
        if (MissionUIControler.delegateOnMissionSelected != null)
        {
            MissionUIControler.delegateOnMissionSelected(series);
        }
    }

    public static void SelectFriend(FriendItem item)
    {
        // Stored before the listener check, so the carried friend is set even when nobody is
        // subscribed.
        NetWorkData.carryFriend = item.friendInfo;
        if (MissionUIControler.delegateOnFriendSelected != null)
        {
            MissionUIControler.delegateOnFriendSelected(item);
            item.fpBottom.gameObject.SetActive(false);
        }
    }

    public static void StartFight()
    {
        if (MissionUIControler.delegateOnStartFight != null)
        {
            MissionUIControler.delegateOnStartFight();
        }
    }

    public static void SelectTask(EventOnTaskPrefab task)
    {
        if (MissionUIControler.delegateOnTaskSelected != null)
        {
            MissionUIControler.delegateOnTaskSelected(task);
        }
    }

    public static void ShowTasks(int series)
    {
        if (MissionUIControler.delegateOnNextTask != null)
        {
            MissionUIControler.delegateOnNextTask(series);
        }
    }
}
