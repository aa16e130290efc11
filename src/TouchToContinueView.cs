/*
 * Pulses a RectMesh's alpha every frame between the public to value and 1.1, at speed units per
 * second; with speed 1 and to 0.2, one full swing takes about 1.8 s.
 */
using UnityEngine;

public class TouchToContinueView : MonoBehaviour {

    private RectMesh _rectmesh;
    private float _direction;
    public float to;
    public int speed = 1;

    void Awake()
    {
        _rectmesh = GetComponent<RectMesh>();
        _rectmesh.Color = new Color(1, 1, 1, 1);
        _direction = 1;
    }

    void Update()
    {
        if (_rectmesh.Color.a >= 1.1f)
        {
            _direction = -1;
        }
        if (_rectmesh.Color.a <= to)
        {
            _direction = 1;
        }
        _rectmesh.Color += new Color(1, 1, 1, _direction * Time.deltaTime * speed );
    }
}
