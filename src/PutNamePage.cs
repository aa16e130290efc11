using UnityEngine;

/// <summary>
/// Runs the name-entry step of registration. The dice button fills in a random name. The next
/// button checks the name, stores it in GameGlobal.registerName and then calls delegateNext.
/// </summary>
public class PutNamePage : MonoBehaviour
{
    NativeTextSprite _name;
    TouchableObject _sifter;
    BaseButton _next;
    public System.Action delegateNext;

    /// <summary>
    /// Largest allowed length, in characters, of the trimmed name.
    /// </summary>
    private static int INPUT_LENGTH = 20;
    UITextInput _inputUI;
    NativeTextSprite _tipsText;
    void Awake()
    {
        _inputUI = transform.Find("InputBar").GetComponent<UITextInput>();
        _sifter = transform.Find("Sifter").GetComponent<TouchableObject>();
        _name = transform.Find("InputBar/text").GetComponent<NativeTextSprite>();
        _tipsText = transform.Find("Text").GetComponent<NativeTextSprite>();
        _tipsText.text = "Enter your name below";
        _next = transform.Find("Next").GetComponent<BaseButton>();
        // The dice draws one name, which the label and the input field both show.
        _sifter.SetClickEvent(delegate
        {
            _name.text = NameSettingData.GetRandomName();
            _inputUI.text = _name.text;
            _inputUI.isCursoVisiable = false;
        });

        _next.delegateUpEvent = delegate
        {
            SoundManager.GetInstance().Play("button", 1f);
            // The empty check uses the input field's trimmed text, so a name of spaces only counts
            // as empty.
            if (_inputUI.text.Trim() == string.Empty)
            {
                ConfirmWindow.GetInstance().InitialWindow("Please enter your name. Or, you can click on the dice to find a random name.");
            }
            else
            {
                // Only a–z, A–Z, 0–9, space, '.' and '\0' pass. For example, "Ann 2" passes and
                // "Ann_2" fails on the underscore.
                char[] chars = _name.text.Trim().ToCharArray();
                bool allGood = true;
                for (int i = 0; i < chars.Length; i++)
                { if (chars[i] < 'a' || chars[i] > 'z')
                {
                    if (chars[i] < 'A' || chars[i] > 'Z')
                    {
                        if (!chars[i].Equals(' ') && !chars[i].Equals('.') && !chars[i].Equals('\0'))
                        {
                            if (chars[i] < '0' || chars[i] > '9')
                            {
                                allGood = false;
                            }
                        }
                    }
                }
                }
                // A name that fails either check shows the message and stops here, so delegateNext
                // is not called.
                if (!allGood || chars.Length > INPUT_LENGTH)
                {
                    ConfirmWindow.GetInstance().InitialWindow("Your name can include English characters and numbers. It can't exceed 20 characters in total.");
                    return;
                }
                // The trimmed text is stored, the one whose length was checked.
                GameGlobal.registerName = _name.text.Trim();
                if (delegateNext != null)
                {
                    delegateNext();
                }
            }
        };
    }
}
