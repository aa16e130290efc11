/*
 * Holds a grenade image reference; its Update does nothing.
 */
using UnityEngine;

public class GrenadeMove : MonoBehaviour
{
    public GameObject grenadeImage;
	
    void Update()
    {
    }
}
