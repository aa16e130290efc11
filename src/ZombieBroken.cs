/*
 * Starts the explosion effect on the zombie's chip pieces when Show is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieBroken : MonoBehaviour {

    public List<GameObject> ZombieChips;

    public void Show()
    {
        // ZombieChips must hold at least 11 entries; any entries beyond the first 11 are left
        // alone.
        for (int i = 0; i < 11; i++)
        {
            ZombieChips[i].GetComponent<ExplosionEffectUnit>().Init();
        }
    }
}
