/*
 * An empty ScriptableObject type with no fields or behaviour.
 */
using UnityEngine;

public class ZombiePort : ScriptableObject 
{
}
