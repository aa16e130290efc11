/*
 * Shows a pop-up with the current help title image and level, and hides itself when either button
 * is clicked; the add button then also runs the callback last given to ShowAddWindow. Awake only
 * wires the buttons, so the callback comes from whichever ShowAddWindow call ran most recently.
 */
using System;
using System.Collections;

public class AddFriendView : UnityEngine.MonoBehaviour
{
	public Sprite userImage;

	public ImageSwitch titleImage;

	public NativeTextSprite userLevel;

	public NativeTextSprite titleLevel;

	public NativeTextSprite titleDes;

	public TouchableObject addFriendButton;

	public TouchableObject closeButton;

	private Action _eventOnOk;

	public AddFriendView()
	{
	}

	/// <summary>
	/// Close only closes the window; the add button closes it and then runs the callback.
	/// </summary>
	private void Awake()
	{
		closeButton.SetClickEvent(delegate
        {
            base.gameObject.SetActive(false);
        });
		addFriendButton.SetClickEvent(delegate
        {
            base.gameObject.SetActive(false);
            if (_eventOnOk != null)
            {
                _eventOnOk();
            }
        });
	}

	public IEnumerator ShowAddWindow(Action callBack = null)
	{
		// A null callback makes the add button just close the window.
		_eventOnOk = callBack;
		base.gameObject.SetActive(true);
        titleImage.SetImage((int)GameGlobal.helpTitle);
        titleLevel.text = GameGlobal.helpTitleLevel.ToString();
		yield return 0;
	}
}
