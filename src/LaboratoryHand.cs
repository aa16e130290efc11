/*
 * Bobs the object 30 units up and back forever with iTween ping-pong.
 */
using UnityEngine;

public class LaboratoryHand : MonoBehaviour {
	void Start () {
        iTween.MoveBy(gameObject, iTween.Hash( "y" , 30,
            "easeType",iTween.EaseType.easeInQuad,
            "loopType","pingPong",
            "delay"    , 0.1f));
	}
}
