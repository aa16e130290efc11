/*
 * Flings this object along a frame-stepped parabola from its parent's origin, then makes it bounce
 * in shrinking hops once it falls below a random ground line. Init sets the velocities and starts
 * the movement coroutine, and Awake calls it once.
 */
using UnityEngine;
using System.Collections;

public class ExplosionEffectUnit : MonoBehaviour
{
	public float V = 4f;
	public bool isRight;

	private float _Vx;
	private float _Vy;
	private float _ground;
	private float _jitterHeight;
	private float _gravity;
	private int _jitterSteps;

	void Awake()
	{
		Init();
	}

	public void Init()
	{
		_jitterSteps = 18;
		// Gravity scales with V, so with V = 4 each frame takes 0.8 from the vertical speed.
		_gravity = V / 5.0f;
		_jitterHeight = 2.0f;
		if (isRight){
			_Vx = V * Random.Range (0.2f,0.7f);
		}else{
			_Vx = -V * Random.Range (0.2f,0.7f);
		}
		transform.localPosition = new Vector3(0,0,0);
		_Vy = V * 2 * Random.Range (0.5f,1.2f);
		_ground = Random.Range( transform.position.y-40, transform.position.y+10);
		
		StartCoroutine("ParabolicMove");
	}
	
	private IEnumerator ParabolicMove()
	{
		while (_jitterSteps > 0) {
			// Hops start only while falling at or below the ground; even steps move up, odd steps
			// move down and shrink the next hop by 0.3, for 18 steps in all.
			if (transform.position.y <= _ground && _Vy < 0) {
				int power = Random.Range(1,4);		
				if (_jitterSteps%2 == 0){
					transform.Translate( _Vx/10 , _jitterHeight , 0 );
				}else{
					transform.Translate( _Vx/10 , -_jitterHeight , 0 );
					if (_jitterHeight > 0){_jitterHeight -=  0.3f;}
				}
				_jitterSteps -- ;
			}else{
				transform.Translate(_Vx, _Vy,  0);						
				_Vy -= _gravity;
			}
			yield return true;
		}	
	}
}
