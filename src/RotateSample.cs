/*
 * Ping-pongs a quarter turn on x (0.25 × 360° = 90°) after a 0.4 s delay.
 */
using UnityEngine;
    
public class RotateSample : MonoBehaviour {
    void Start() {
		iTween.RotateBy(gameObject, iTween.Hash("x", 0.25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));        
	}
}
