/*
 * Empty component: its Start and Update hooks contain no statements.
 */
using UnityEngine;

public class CommonPeopelComponent : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {
    }


}
