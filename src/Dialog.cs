/*
 * Slides a dialog between an off-screen and an on-screen position with iTween and runs a callback
 * once the user's choice is handled. Start calls Init, which tweens the dialog in over one second.
 * Outside code sets the okPress or canclePress flag, and DialogAction then tweens the dialog back
 * out over half a second and invokes the matching delegate. Each tween step moves the transform
 * through updateFromValue, and only the ok path destroys the game object when its tween completes.
 */
using System;
using UnityEngine;
using Mogo.Game;

public class Dialog : MonoBehaviour
{
    private bool _okPress = false;
    private bool _canclePress = false;
    private Transform _transform;
    private Vector3 _hiddenPosition;
    private Vector3 _shownPosition;
    private GameObject _gameObject;
    private NativeTextSprite _content;

    public System.Action delegateOkAction;
    public System.Action delegateCancleAction;
    public iTween.EaseType easeType;

    void Awake()
    {
        _transform = transform;

        _gameObject = gameObject;

        // Only the first NativeTextSprite found among the children receives text from setContent.
        _content = GetComponentInChildren<NativeTextSprite>();


        // _hiddenPosition is off screen and _shownPosition on screen; z -10 keeps the dialog in front.
        _hiddenPosition = new Vector3(0f, -500f, -10f);
        _shownPosition = new Vector3(0f, 0f, -10f);

        // The intro tween in Init starts from the hidden position, so starting here means the
        // dialog does not jump when it begins.
        _transform.position =  _hiddenPosition;

        enabled = true;
    }


    void Start()
    {
        Init();
    }

    public void DialogAction()
    {
        // Ok takes precedence: if both flags are set, only the ok branch runs and the cancel flag
        // stays set for a later call.
        if (_okPress)
        {
            // The flag is cleared before the tween starts, so calling DialogAction again starts no
            // second tween.
            _okPress = false;

            iTween.ValueTo(_gameObject, iTween.Hash(
                                                     "from", _shownPosition,
                                                     "to", _hiddenPosition,
                                                     "easetype", easeType,
                                                     "time",0.5f,
                                                     "onupdate", "updateFromValue",
                                                     "oncomplete", "endOfiTween"));

            if (delegateOkAction != null)
            {
                delegateOkAction();
            }
        }
        else if (_canclePress)
        {
            _canclePress = false;

            // This tween has no oncomplete entry, so after cancel the dialog is left off screen
            // rather than destroyed.
            iTween.ValueTo(_gameObject, iTween.Hash(
                                                     "from", _shownPosition,
                                                     "to", _hiddenPosition,
                                                     "easetype", easeType,
                                                     "time",0.5f,
                                                     "onupdate", "updateFromValue"));

            if (delegateCancleAction != null)
            {
                delegateCancleAction();
            }
        }

    }


    public void setContent(string content)
    {
        _content.text = content;
    } 

    /// <summary>
    /// iTween calls this by name through the onupdate key and passes each interpolated Vector3.
    /// </summary>
    void updateFromValue(Vector3 newValue)
    {
        _transform.position = newValue;
    }

    void endOfiTween()
    {
        UnityEngine.Object.Destroy(gameObject);
    }


    public bool okPress
    {
        get { return _okPress; }
        set { _okPress = value; }
    }

    public bool canclePress
    {
        get { return _canclePress; }
        set { _canclePress = value; }
    }

    public void Init()
    {
        iTween.ValueTo(_gameObject, iTween.Hash(
                                                 "from", _hiddenPosition,
                                                 "to", _shownPosition,
                                                 "easetype", easeType,
                                                 "time",1,
                                                 "onupdate", "updateFromValue"));
    }
}
