using UnityEngine;

/// <summary>
/// Marks a fossil-oil unit; it walks and attacks as the others do.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class FossilOilComponent : MonoBehaviour
{
    public static FossilOilComponent AttachToZombie(Zombie zombie)
    {
        FossilOilComponent ret = zombie.gameObject.AddComponent<FossilOilComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }
}
