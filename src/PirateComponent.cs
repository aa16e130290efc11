using UnityEngine;

/// <summary>
/// Marks a pirate unit; it walks and attacks as the others do.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class PirateComponent : MonoBehaviour
{
    public static PirateComponent AttachedTo(Zombie zombie)
    {
        PirateComponent ret = zombie.gameObject.AddComponent<PirateComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }
}
