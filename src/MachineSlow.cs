/*
 * Makes an obstacle slow the zombies inside it by its speciality percentage and restore their
 * speed when they leave. The top bobs continuously, and a water effect sized to the attack region
 * appears once zombies arrive during spawning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(Obstacle))]
public class MachineSlow : BaseMonoBehaviour {

	//fields
	public GameObject water;
	public GameObject top;
	//water material
	private RectMesh _mesh;
	private bool _waterShown;
	//obstacle attribute
	private Obstacle _obs;
	private SpriteAnimation _waterAnimation;

	#region unity function

	void Awake() {
		_waterAnimation = water.GetComponent<SpriteAnimation>();

		// Moves the top up 10 units and back, taking half a second each way, looping.
		iTween.MoveBy(top,
			iTween.Hash(
				"y", 10,
				"easeType", iTween.EaseType.linear,
				"loopType", "pingPong",
				"time", 0.5f
			)
		);
		_waterShown = false;
		_obs = GetComponent<Obstacle>();
		// Enter multiplies and leave divides by the same factor, so with a speciality of 50 a
		// speed of 4 becomes 2 and later returns to 4.
		_obs.delegateOnZombieEnter = (z) => {
			z.speed = z.speed * _obs.speciality / 100f;
		};
		_obs.delegateOnZombieLeave = (z) => {
			z.speed = z.speed * 100f / _obs.speciality;
		};
		var scale = (_obs.attackRegion + 60) * 2 / water.GetComponent<Sprite>().rectangle.Size.x;
		water.transform.localScale = new Vector3(scale, scale, 1);
	}

	#endregion
	
	IEnumerator AppearWater() {
		// Update starts this every frame while zombies are inside, so _waterShown makes the water
		// appear only once.
		if (!_waterShown) {
			_waterShown = true;
			water.SetActive(true);
			_mesh = water.GetComponent<RectMesh>();
			_mesh.Color = new Color(1, 1, 1, 0);
			yield return StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(water.transform, 2f, 0, 1));
			_waterAnimation.Play();
		}
	}
	
	void Update() {
		if (_obs.zombies.Count > 0 && ZombieSystemManager.instance.isZombieCreateing) {
			StartCoroutine(AppearWater());
		}
	}
}
