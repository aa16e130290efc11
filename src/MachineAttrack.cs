/*
 * Fades the light and the area light together between transparent and 0.8 alpha every frame, and
 * in Start sizes the area light to match the obstacle's attractive radius.
 */
using UnityEngine;

[RequireComponent(typeof(Obstacle))]
public class MachineAttrack : BaseMonoBehaviour {
	
	public RectMesh light;
	public GameObject body_up;
	public RectMesh area_light;

	private Obstacle _obs;
	private float _t;
	private int _fadeDirection;
	
	
	void Awake () {
		_obs = GetComponent<Obstacle>();
		_fadeDirection = 1;
		light.Color = new Color(1, 1, 1, 0);
		area_light.Color = new Color(1, 1, 1, 0);
	}
	
	void Start () {
		// With an attractive radius of 75, the scale is 75 * 2 / 150 = 1.
		area_light.transform.localScale = new Vector3(_obs.attractiveRadius * 2 / 150, _obs.attractiveRadius *2 / 150, 1);
	}
	
	public void LightFlashing () {
		// The fade direction reverses only after alpha passes a bound, so it briefly goes slightly
		// past 0 or 0.8.
		if (light.Color.a < 0) {
			_fadeDirection = 1;
		}else if (light.Color.a > 0.8f) {
			_fadeDirection = -1;
		}
		light.Color += new Color(0, 0, 0, Time.deltaTime * _fadeDirection);
		area_light.Color += new Color(0, 0, 0, Time.deltaTime * _fadeDirection);
	}
	
	void Update () {
		LightFlashing();
	}
}
