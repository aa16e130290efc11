using UnityEngine;

/// <summary>
/// Marks a dragon; it flies as the other flyers do.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class DragonComponent : MonoBehaviour
{
    public static DragonComponent AttachTo(Zombie zombie)
    {
        DragonComponent ret = zombie.gameObject.AddComponent<DragonComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }
}
