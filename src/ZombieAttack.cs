/*
 * Subscribes to the sibling Zombie's attack event and, on each attack, applies the zombie's damage
 * to the target obstacle or to Hero. In obstacle mode it raises events when the obstacle's life is
 * at or below zero, or when no obstacle is set.
 */
using System;
using UnityEngine;

public class ZombieAttack : MonoBehaviour
{	
	public event Action delegateDestroyObstacle;
	public event Action delegateObstacleHadDestroy;

	private Obstacle _targetObstacle;

	private Zombie _zombie;

	private Zombie zombie {
		get {
			if (_zombie == null) {
				_zombie = GetComponent<Zombie> ();
			}
			return _zombie;
		}
	}
	
	private bool _isAttackObstacle = false;
	
	private void Awake ()
	{
		// Subscribing here and unsubscribing in OnDestroy keeps the Zombie from calling into a
		// destroyed component.
		zombie.delegateAttack += Attack;
	}

	private void OnDestroy(){
		zombie.delegateAttack -= Attack;
	}
	
	public Obstacle targetObstacle {
		get {
			return _targetObstacle;
		}
		set {
			_targetObstacle = value;
		}
	}
	
	public bool isAttackObstacle {
		get {
			return _isAttackObstacle;
		}
		set {
			_isAttackObstacle = value;
		}
	}
	
	public void Attack ()
	{				
		if (isAttackObstacle) {
			// The life check runs after GetHurt, so the hit that brings life to 0 raises
			// delegateDestroyObstacle. It is raised again on every later attack while life stays
			// at or below 0.
			if (targetObstacle != null) {				
				targetObstacle.GetHurt (zombie.damage);
				if (targetObstacle.life <= 0 && delegateDestroyObstacle != null) {
					delegateDestroyObstacle ();
				}				
			} else if (delegateObstacleHadDestroy != null) {
				delegateObstacleHadDestroy ();
			}

		} else {
			Hero.GetHurt (zombie.damage);
		}
	}
}
