/*
 * Bobs this object 40 units up and down forever, at a linear pace, after a 3 s delay.
 */
using UnityEngine;

public class HomeBody : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        iTween.MoveBy(gameObject, iTween.Hash("y", 40, "easeType", iTween.EaseType.linear, "loopType", "pingPong", "delay", 3, "time", 3));
    }
}
