using UnityEngine;

/// <summary>
/// Marks a unit's health bar as the holder of its hit sounds; ZombieBlood plays them through
/// SoundManager.
/// </summary>
public class ZombieSound : MonoBehaviour
{
}
