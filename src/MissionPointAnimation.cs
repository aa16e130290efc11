/*
 * Pulses a mission marker. Its scale grows from 0.5 to 1 over one second, then restarts, and its
 * alpha follows the scale.
 */
using UnityEngine;

public class MissionPointAnimation : BaseMonoBehaviour
{
    private RectMesh _rect;

    // Use this for initialization
	void Awake ()
    {
        _rect = sprite.meshWrapper;
        transform.localScale = new Vector3(0.5f, 0.5f, 0);
	}
	
	void Update ()
    {
        // Grows at 0.5 per second, so one cycle lasts one second.
        transform.localScale += new Vector3(0.5f * Time.deltaTime, 0.5f * Time.deltaTime, 0);

        if (transform.localScale.x >= 1)
        {
            transform.localScale = new Vector3(0.5f, 0.5f, 0);
        }

        _rect.Color = new Color(1, 1, 1, transform.localScale.x);
	}
}
