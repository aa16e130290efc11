using UnityEngine;

/// <summary>
/// The tip bubble of the guide overlay: the speaker's face and one line of text at a given point.
/// </summary>
public class TutorialTipsView : MonoBehaviour
{
    public Sprite personIcon;
    /// <summary>
    /// Indexed by PersonType.
    /// </summary>
    public TextureRegion[] personTextures;
    public NativeTextSprite words;

    public void Show(PersonType person, string text, Vector2 position)
    {
        gameObject.SetActive(true);
        personIcon.SetImageRegion(personTextures[(int)person]);
        words.text = text;
        AnimationForCoroutine.GetPlusString(words, 300f);
        transform.position = new Vector3(position.x, position.y, transform.position.z);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
