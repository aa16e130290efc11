/*
 * Asset type declaring no fields, so its instances hold no data.
 */
using UnityEngine;

public class WeaponTecObject : ScriptableObject
{

}
