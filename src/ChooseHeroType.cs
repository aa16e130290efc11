using UnityEngine;

/// <summary>
/// Shows a class picker with four entries, indexed 0 to 3. The arrow buttons step a shared index
/// and refresh the icon, title and three texts for that index. The start button saves the index to
/// GameGlobal and hands control to delegateStartGame. Child components are looked up lazily on
/// first use, so the setters also work before Awake has finished.
/// </summary>
public class ChooseHeroType : MonoBehaviour {

    ImageSwitch _icon;
    ImageSwitch _title;
    NativeTextSprite _text1;
    NativeTextSprite _text2;
    NativeTextSprite _text3;
    NativeTextSprite _titleText;
    BaseButton _arrowLeft;
    BaseButton _arrowRight;
    BaseButton _start;

    public System.Action delegateStartGame;
    /// <summary>
    /// One string per class index; SetText3 reads it with the same index as the other fields.
    /// </summary>
    string[] _text3String = new string[] { " ", " ", " ", " " };

    /// <summary>
    /// Current class index. The arrows keep it between 0 and 3 by hiding the arrow that would step
    /// past either end.
    /// </summary>
    int _index;


    /// <summary>
    /// Looked up once on first access and cached in _icon; the same lazy pattern is used by the
    /// properties below.
    /// </summary>
    ImageSwitch icon
    {
        get
        {
            if (_icon == null)
            {
                _icon = transform.Find("Icon").GetComponent<ImageSwitch>();
            }
            return _icon;
        }
    }

    ImageSwitch title
    {
        get
        {
            if (_title == null)
            {
                _title = transform.Find("Title").GetComponent<ImageSwitch>();
            }
            return _title;
        }
    }

    NativeTextSprite text1
    {
        get
        {
            if (_text1 == null)
            {
                _text1 = transform.Find("Text1").GetComponent<NativeTextSprite>();
            }
            return _text1;
        }
    }

    NativeTextSprite text2
    {
        get
        {
            if (_text2 == null)
            {
                _text2 = transform.Find("Text2").GetComponent<NativeTextSprite>();
            }
            return _text2;
        }
    }

    NativeTextSprite text3
    {
        get
        {
            if (_text3 == null)
            {
                _text3 = transform.Find("Text3").GetComponent<NativeTextSprite>();
            }
            return _text3;
        }
    }

    BaseButton startButton
    {
        get
        {
            if (_start == null)
            {
                _start = transform.Find("StartButton").GetComponent<BaseButton>();
            }
            return _start;
        }
    }

    void SetIcon(int index)
    {
        icon.SetImage(index);
    }

    void SetTitle(int index)
    {
        title.SetImage(index);
    }

    void SetText1(int index)
    {
        text1.text = TextNames.TITLE_NAME_ARRAY[index];
    }

    void SetText2(int index)
    {
        text2.text = TextNames.TITLE_DES_ARRAY[index];
        // Passes the text sprite and 240 to AnimationForCoroutine; SetText3 does the same with
        // 440.
        AnimationForCoroutine.GetPlusString(text2, 240);
    }

    void SetText3(int index)
    {
        text3.text = _text3String[index];
        AnimationForCoroutine.GetPlusString(text3, 440);
    }

    void InitArrows()
    {
        _arrowLeft = transform.Find("LeftArrow").GetComponent<BaseButton>();
        _arrowRight = transform.Find("RightArrow").GetComponent<BaseButton>();
        // At the start the index is 0, so the left arrow is hidden; ArrowControl takes over
        // visibility after the first click.
        if (_index == 0)
        {
            _arrowLeft.gameObject.SetActive(false);
            _arrowRight.gameObject.SetActive(true);
        }

        _arrowLeft.delegateUpEvent = delegate
        {
            _index--;
            ArrowControl();
        };
        _arrowRight.delegateUpEvent = delegate
        {
            _index++;
            ArrowControl();
        };
    }

    void SetInfo(int index)
    {
        SetIcon(index);
        SetTitle(index);
        SetText1(index);
        SetText2(index);
        SetText3(index);
    }

    /// <summary>
    /// Refreshes the display first and then fixes arrow visibility. For example, stepping right
    /// from 2 to 3 hides the right arrow, and stepping back to 2 shows it again.
    /// </summary>
    void ArrowControl()
    {
        SetInfo(_index);
        if (_index == 0)
        {
            _arrowLeft.gameObject.SetActive(false);
        }
        else
        {
            if (!_arrowLeft.gameObject.activeSelf)
            {
                _arrowLeft.gameObject.SetActive(true);
            }
        }

        if (_index == 3)
        {
            _arrowRight.gameObject.SetActive(false);
        }
        else
        {
            if (!_arrowRight.gameObject.activeSelf)
            {
                _arrowRight.gameObject.SetActive(true);
            }
        }
    }

    void Awake()
    {
        _titleText = transform.Find("Text").GetComponent<NativeTextSprite>();
        _titleText.text = "Choose your class";
        SetInfo(0);
        InitArrows();

        startButton.delegateUpEvent = delegate
        {
            SoundManager.GetInstance().Play("button", 1f);
            // The chosen index is stored before the callback, so the next step can read it from
            // GameGlobal.registerImageIndex.
            GameGlobal.registerImageIndex = _index;
            Debug.LogError("UserInformation.defaultImageIndex:   " + UserInformation.defaultImageIndex);
            if (delegateStartGame != null)
            {
                delegateStartGame();
            }
        };
    }
    /// <summary>
    /// Enables or disables touches on the start button through its TouchableObject.
    /// </summary>
    public void SetStartGameButtonTouch (bool isTouchable)
    {
        startButton.GetComponent<TouchableObject>().isTouchAble = isTouchable;
    }
}
