/*
 * Plays a laser shot: the flash sprite's visible part grows in 0.1 steps to full height, then the
 * laser wrapper climbs 30 units per step while a counter rises to 3, with 0.01-second waits
 * between steps.
 */
using System.Collections;
using UnityEngine;

public class BeamGunAnimation : MonoBehaviour
{
	public GameObject laserWrapper;

	public Sprite flash;

	public BeamGunAnimation()
	{
	}

	private void Awake()
	{
	}

	public IEnumerator LaserFireAnimation()
	{
		gameObject.SetActive(true);
		float height = 0f;
		while (height < 1f)
		{
			height += 0.1f;
            flash.meshWrapper.Part = new Rect(0f, 0f, 1f, height);
			yield return new WaitForSeconds(0.01f);
		}
		float len = 0f;
		while (len < 3f)
		{
			len += 0.1f;
            laserWrapper.transform.Translate(new Vector3(0f, 30f,0f));
			yield return new WaitForSeconds(0.01f);
		}
		gameObject.SetActive(false);
        // Lets the next shot start from the same spot.
        laserWrapper.transform.localPosition = Vector3.zero;
	}

	private void Update()
	{
	}
}
