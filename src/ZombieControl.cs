/*
 * Empty class: a parameterless constructor and no state or behavior.
 */
using GALTAVEXDatas;
using UnityEngine;

public class ZombieControl
{
    public ZombieControl()
    {

    }
}
