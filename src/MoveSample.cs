/*
 * Moves the object 4 on x and 3 on y in an endless linear ping-pong.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {
	void Start () {
		iTween.MoveBy(gameObject, iTween.Hash("x", 4, "y", 3, "easeType", "linear", "loopType", "pingPong", "delay", 0.1));
	}	
}
