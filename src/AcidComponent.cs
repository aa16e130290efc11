using UnityEngine;

/// <summary>
/// Marks an acid unit; it walks and attacks as the others do.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class AcidComponent : MonoBehaviour
{
    public static AcidComponent AttachedToZombie(Zombie zombie)
    {
        AcidComponent ret = zombie.gameObject.AddComponent<AcidComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }
}
