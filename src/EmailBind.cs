/*
 * Runs an email-binding panel: Awake hooks Close to Hide and Submit to BindEmail, which only logs
 * the account text; Show activates the panel.
 */
using UnityEngine;
using System.Collections;

public class EmailBind : MonoBehaviour
{
	BaseButton _close;
	BaseButton _submit;

	public UITextInput accout, password, rePassword;

	public System.Action delegateEndOfBindEmail = null;

	void Awake()
	{
		_close = transform.Find ("Close").GetComponent<BaseButton> ();
		_close.delegateUpEvent = delegate() {
			Hide();
		};

		_submit = transform.Find ("Submit").GetComponent<BaseButton> ();
		_submit.delegateUpEvent = delegate() {
			BindEmail();
		};
	}

	void BindEmail()
	{
		Debug.Log("account:  " + accout.text);
	}

	public void Show()
	{
		gameObject.SetActive (true);
		transform.position = new Vector3 (0,0,-150);
	}

	void ScaleChange()
	{
		Debug.Log ("scale change");
		// Each call adds 0.03 to the x and y scale.
		transform.localScale += new Vector3 (0.03f, 0.03f, 0);
	}

	/// <summary>
	/// Coroutine that turns the panel one degree about its local x axis per yielded frame, 90
	/// degrees in all.
	/// </summary>
	IEnumerator rotate ()
	{
		int count = 0;
		while (count < 90)
		{
			transform.Rotate (new Vector3 (-1f, 0, 0), Space.Self);
			count ++;
			yield return true;
		}
		count = 0;
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}
}
