/*
 * Plays a one-shot explosion effect that is reused by switching its GameObject on and off. Initial
 * scales and resets the parts, then runs the expanding light ring and the sprite animation side by
 * side. When the animation's sequence ends, the Awake callback swaps the explosion for a fading
 * scorch shadow and finally deactivates the whole object, leaving it ready for the next Initial.
 */
using UnityEngine;
using System.Collections;

public class BigExplosion : MonoBehaviour
{
    public RectMesh lightCircle;
    public SpriteAnimation explosion;
    public Sprite leftShadow;

    private float _alpha = 1.0f;

    private void Awake()
    {
        // Stopping the animation and starting the shadow phase both happen from this callback, so
        // the shadow appears only after the full explosion sequence has played.
        explosion.delegateSequenceEnd = (a) =>
        {
            explosion.Stop();
            StartCoroutine(CoroutineOnExplosionEnd());
        };

    }
    IEnumerator CoroutineOnExplosionEnd()
    {
        explosion.gameObject.SetActive(false);
        leftShadow.gameObject.SetActive(true);
        leftShadow.meshWrapper.Color = new Color(1, 1, 1, 0.8f);
        yield return StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(leftShadow.transform, 1f, 1f, 0));
        gameObject.SetActive(false);
    }

    public void Initial(float radius)
    {
        // The scale is relative to a base of 70 units, so radius 140 gives scale 2.
        gameObject.transform.localScale = new Vector3(radius / 70, radius / 70, 1);

        if (!SoundManager._isSoundClose)
        {
            audio.Play();
        }
        explosion.gameObject.SetActive(true);
        leftShadow.gameObject.SetActive(false);
        explosion.sprite.meshWrapper.Color = new Color(1, 1, 1, 1);

        lightCircle.transform.localScale = new Vector3(1, 1, 1);
        lightCircle.Color = new Color(1, 1, 1, 1);

        transform.position = new Vector3(transform.position.x, transform.position.y, -180);
        gameObject.SetActive(true);
        StartCoroutine(ChangeCircle());
        explosion.Play();
        if (Random.Range(0,1) == 0)
		BackgroundController.Shake();
    }

    IEnumerator ChangeCircle()
    {
        lightCircle.gameObject.SetActive(true);
        lightCircle.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        // Each 0.07 s step grows the ring by 0.05 and lowers alpha by 0.1, so from alpha 1 it ends
        // after about ten steps, near scale 1.
        while (lightCircle.Color.a > 0)
        {
            lightCircle.transform.localScale += new Vector3(0.05f, 0.05f, 0);
            lightCircle.Color -= new Color(0, 0, 0, 0.1f);
            yield return new WaitForSeconds(0.07f);
        }
    }

    IEnumerator DisappearAction()
    {
        _alpha = 1.0f;
        while (_alpha > 0)
        {
            explosion.sprite.meshWrapper.Color = new Color(1, 1, 1, _alpha);
            _alpha -= 0.1f;
            yield return new WaitForSeconds(0.05f);
        }
        gameObject.SetActive(false);
    }

    void Update()
    {
    }
}
