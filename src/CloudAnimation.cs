/*
 * Slides two cloud objects in from x ±1200 to x ±50 over 0.5 s, then back out over 1 s, and then
 * deactivates its own object. The static isActive flag stays true for those 1.5 s so other code
 * can check whether the transition is running.
 */
using System.Collections;
using UnityEngine;

public class CloudAnimation : MonoBehaviour
{
    public static bool isActive;

    public GameObject cloud1;

    public GameObject cloud2;

    private void Awake()
    {
        // Clears the shared flag when an instance wakes, so a true value from an earlier run does
        // not carry over.
        CloudAnimation.isActive = false;
    }

    public IEnumerator Play()
    {
        CloudAnimation.isActive = true;
        this.cloud1.transform.position = new Vector3(-1200f, -170f, -235f);
        this.cloud2.transform.position = new Vector3(1200f, -120f, -234f);
        base.gameObject.SetActive(true);
        iTween.MoveTo(this.cloud1, new Vector3(-50f, -170f, -235f), 0.5f);
        iTween.MoveTo(this.cloud2, new Vector3(50f, -120f, -234f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(this.cloud1, new Vector3(-1200f, -170f, -235f), 1f);
        iTween.MoveTo(this.cloud2, new Vector3(1200f, -120f, -234f), 1f);
        yield return new WaitForSeconds(1f);
        base.gameObject.SetActive(false);
        CloudAnimation.isActive = false;
        yield break;
    }
}
