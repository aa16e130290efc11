using UnityEngine;

/// <summary>
/// Marks a bonus unit; it leaves the field when it reaches its end cell.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class RewardComponent : MonoBehaviour
{
    public static RewardComponent AddRewardComponentTo(Zombie zombie)
    {
        RewardComponent ret = zombie.gameObject.AddComponent<RewardComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }
}
