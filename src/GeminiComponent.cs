using UnityEngine;

/// <summary>
/// Keeps each living twin in its list of ZombieGeminiControl (A for Gemini_1032, B for
/// Gemini_1037).
/// </summary>
[RequireComponent(typeof(Zombie))]
public class GeminiComponent : MonoBehaviour
{
    public static GeminiComponent AttachedTo(Zombie zombie)
    {
        GeminiComponent ret = zombie.gameObject.AddComponent<GeminiComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }

    void Awake()
    {
        list.Add(this);
    }

    void OnDestroy()
    {
        list.Remove(this);
    }

    private System.Collections.Generic.List<GeminiComponent> list
    {
        get
        {
            return GetComponent<Zombie>().zombieType == ZombieType.Gemini_1032 ? ZombieGeminiControl.GeminiAList : ZombieGeminiControl.GeminiBList;
        }
    }
}
