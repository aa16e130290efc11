using UnityEngine;

/// <summary>
/// Full-screen dimming layer that swallows presses and supports alpha fades.
/// </summary>
[RequireComponent(typeof(TouchableObject))]
[RequireComponent(typeof(RGBARectangle))]
public class Mask : MonoBehaviour
{
	private TouchableObject _touch;
	private RGBARectangle _rec;
	
	/// <summary>
	/// Gets the touchable object.
	/// </summary>
	/// <value>The touchable object.</value>
	public TouchableObject touchableObject {
		get { return _touch; }
	}

	void Awake ()
	{
		_rec = GetComponent<RGBARectangle> ();
		_rec.meshWrapper.Color = new Color (0, 0, 0, 0.8f);
		// 2000 by 2000 plus ScreenFit makes it cover any screen.
		_rec.SetSize (2000, 2000);
		gameObject.AddComponent<ScreenFit> ().enableScaleFit = true;
		_touch = GetComponent<TouchableObject> ();
		// Returning true claims every press, so input does not pass under the mask.
		_touch.SetDownEvent ((w) => {
			return true;
		});
	}

	/// <summary>
	/// Resets the alpha.
	/// </summary>
	/// <param name="a">a.</param>
	public void ResetAlpha (float a = 0)
	{
		// This can run before Awake, for example from GuideMask, so the rectangle is fetched
		// lazily.
		if (_rec == null)
			_rec = GetComponent<RGBARectangle> ();
		_rec.meshWrapper.Color = new Color (0, 0, 0, a);
	}
	/// <summary>
	/// fade in 淡入效果
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="fromAlpha">From alpha.</param>
	/// <param name="toAlpha">To alpha.</param>
	public void FadeInAnimation (float t = 0.5f, float fromAlpha = 0, float toAlpha = 0.7f)
	{
		gameObject.SetActive (true);
		// The fade ignores time scale so it still runs while the game is paused.
		iTween.ValueTo (gameObject, iTween.Hash ("from", fromAlpha, "to", toAlpha, "time", t, "essetype", iTween.EaseType.linear,
		                                        "onupdate", "AlphaChangeAnimation", "ignoretimescale", true));
	}
	/// <summary>
	///  fade out 淡出效果
	/// </summary>
	public void FadeOutAnimation ()
	{
		// The fade always starts at 0.7 whatever the current alpha, so a mask set to another level
		// jumps first.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0.7f, "to", 0, "time", 0.5f, "essetype", iTween.EaseType.linear,
		                                        "onupdate", "AlphaChangeAnimation", "ignoretimescale", true));
	}

	void AlphaChangeAnimation (float alpha)
	{
		// During fades the colour is dark grey rather than the pure black used elsewhere.
		_rec.meshWrapper.Color = new Color (0.1f, 0.1f, 0.1f, alpha);
	}
}
