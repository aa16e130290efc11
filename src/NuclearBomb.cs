/*
 * Blinks the bomb's light from the moment it wakes. When the obstacle is destroyed, it spawns an
 * explosion at double scale at its position and hurts every tracked zombie with the Hurl attack
 * type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(Obstacle))]

public class NuclearBomb : MonoBehaviour {
		
	public GameObject light;
	//fields
	public GameObject explosion;
	//obstacle attribute
	private Obstacle _obs;

    void Awake() {
        StartCoroutine(LightAnimation());

        //Get Gameobject Info
        _obs = GetComponent<Obstacle>();

        //Set callback
        _obs.delegateOnDestroy = () => {
            var obj = (GameObject)Instantiate(explosion, transform.position, transform.rotation);
            obj.transform.localScale = new Vector3(2, 2, 1);

            foreach (var zombie in _obs.zombies) {
                zombie.Hurt(_obs.damage, BeAttackType.Hurl, HurtSource.Others);
            }
        };
	}
	
	private IEnumerator LightAnimation() {
		// Each pass fades out over 0.1 s, fades in over 0.1 s, then pauses 0.2 s, giving a 0.4 s
		// blink repeated with no exit.
		while (true) {
			yield return StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(light.transform, 0.1f, 1, 0));
			yield return StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(light.transform, 0.1f, 0, 1));
			yield return new WaitForSeconds (0.2f);
		}
	}
	
	void Update () {
	
	}
}
