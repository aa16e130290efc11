/*
 * Bobs the object vertically: it rises by moveSpeedUp each frame until it passes a top border,
 * then sinks by moveSpeedDown each frame until it reaches a bottom border, and repeats.
 */
using UnityEngine;

public class LaboratoryBodyMove : MonoBehaviour {

	public float moveSpeedUp;
	public float moveSpeedDown;
	private float _upborder ;
	private float _downborder ;
	private bool _isUp = true;

	void Awake()
	{
		// Borders are fixed from the starting height; a start at y 5 gives 15 and -10.
		_upborder = transform.position.y+10 ;
		_downborder = transform.position.y-15 ;
	}
	void Start () {
	
	}
	
	void Update () {

		if (transform.position.y <= _upborder) 
		{
			if(_isUp)
			{	
			transform.Translate (0, moveSpeedUp, 0);
			}
		} else {
			_isUp=false;
		}

		if (transform.position.y > _downborder)
		{ 
			if(!_isUp)
			{
			transform.Translate (0, -moveSpeedDown, 0);
			}
		} else {
			_isUp=true;
		}

	}
}
