/*
 * Halts each zombie entering the obstacle for as many seconds as the obstacle's damage value, then
 * restores its normal speed.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Obstacle))]
public class MachineStop : BaseMonoBehaviour {
	
	private Obstacle _obs;
	
	void Awake () {
		_obs = GetComponent<Obstacle>();
		_obs.delegateOnZombieEnter = (z) => {
			StartCoroutine(StopZombie(z));
		};
	}

	private IEnumerator StopZombie(Zombie z) {
		z.speed = 0;
		yield return new WaitForSeconds(_obs.damage);
		z.speed = z.speedNormal;
	}
}
