/*
 * Plays the hit-effect sprite animations on a zombie and reports when a hit effect finishes.
 * SetBeAttack picks the effects for the attack type. Each effect object is switched on and played,
 * then switched off again by its own sequence-end callback. The normal, fire and laser effects
 * then raise delegateEndOfBeAttack, and the smoke effects do not. Init must run first so every
 * effect starts inactive.
 */
using UnityEngine;
using System;

public class ZombieBeAttack : MonoBehaviour
{
	public GameObject normal;
	public GameObject fire;
	public GameObject fireSmoke;
	public GameObject laser;
	public GameObject laserSmoke;

	/// <summary>
	/// Raised when the normal, fire or laser effect finishes; the two smoke effects never raise it.
	/// </summary>
	public Action delegateEndOfBeAttack;

	// Use this for initialization
	public void Init () {

		normal.SetActive(false);
		fire.SetActive(false);
		fireSmoke.SetActive(false);
		laser.SetActive(false);
		laserSmoke.SetActive(false);
	}

	/// <summary>
	/// Flame plays fire plus fire smoke, Laser plays laser plus laser smoke, and Normal and Hurl
	/// share the normal effect; any other type shows nothing.
	/// </summary>
	public void SetBeAttack(BeAttackType type)
	{
		switch(type)
		{
			case BeAttackType.Flame:
				FireAnimation();
				FireSmokeAnimation();
				break;
			case BeAttackType.Laser:
				LaserAnimation();
				LaserSmokeAnimation();
				break;
			case BeAttackType.Normal:
			case BeAttackType.Hurl:
				NormalAnimation();
				break;
		}
	}

	void EndOfBeAttacked()
	{
		if(delegateEndOfBeAttack != null)
		{
			delegateEndOfBeAttack();
		}
	}

	void NormalAnimation()
	{
		// An effect that is still showing is not restarted, so a second hit during it adds nothing
		// and its end callback fires only once.
		if (normal.activeSelf) {
			return;
		}
		normal.SetActive (true);
		normal.GetComponent<SpriteAnimation> ().Play ();
		normal.GetComponent<SpriteAnimation> ().delegateSequenceEnd = delegate {
			EndOfBeAttacked();
			normal.SetActive (false);
		};
	}

	void FireAnimation()
	{
		if (fire.activeSelf) {
			return;
		}
		fire.SetActive (true);
		fire.GetComponent<SpriteAnimation> ().Play ();
		fire.GetComponent<SpriteAnimation> ().delegateSequenceEnd = delegate {
			EndOfBeAttacked();
			fire.SetActive (false);
		};
	}

	void FireSmokeAnimation()
	{
		if (fireSmoke.activeSelf) {
			return;
		}
		fireSmoke.SetActive (true);
		fireSmoke.GetComponent<SpriteAnimation> ().Play ();
		fireSmoke.GetComponent<SpriteAnimation> ().delegateSequenceEnd = delegate {
			fireSmoke.SetActive (false);
		};
	}

	void LaserAnimation()
	{
		if (laser.activeSelf) {
			return;
		}
		laser.SetActive (true);
		laser.GetComponent<SpriteAnimation> ().Play ();
		laser.GetComponent<SpriteAnimation> ().delegateSequenceEnd = delegate {
			EndOfBeAttacked();
			laser.SetActive (false);
		};
	}

	void LaserSmokeAnimation()
	{
		if (laserSmoke.activeSelf) {
			return;
		}
		laserSmoke.SetActive (true);
		laserSmoke.GetComponent<SpriteAnimation> ().Play ();
		laserSmoke.GetComponent<SpriteAnimation> ().delegateSequenceEnd = delegate {
			laserSmoke.SetActive (false);
		};
	}

}
