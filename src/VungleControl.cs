/*
 * Keeps the attached object alive across scene loads.
 */
using UnityEngine;
public class VungleControl : MonoBehaviour {

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

}
