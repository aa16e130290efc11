/*
 * Shows a modal text popup through a lazily created singleton that survives scene loads. Show
 * saves Time.timeScale, sets the text and the continue callback, and plays an opening scale
 * animation. Static Hide restores that saved time scale, deactivates the popup and runs the
 * callback. The OK button completes text not yet fully shown, or hides once it is.
 */
using UnityEngine;
using System.Collections;

public class TextTips : BaseMonoBehaviour
{
    public NativeTextSprite tips;
    public TouchableObject okButton;
    public Mask mask;
    public static bool isActive = false;
    private static TextTips _instance;
    private static System.Action delegateOnHide;
    private static string _text;
 

    private int _flag;

    private static float _timeScale = 1f;
    void Awake()
    {
        _flag = -1;
        _instance = this;
        DontDestroyOnLoad(gameObject);
        // If the label does not yet match the stored full text, a tap stops the running coroutines
        // and shows all of it; only a tap on the complete text hides.
        okButton.SetClickEvent(() =>
        {
            if (_instance.tips.text != _text)
            {
                StopAllCoroutines();
                _instance.tips.text = _text;
            }
            else
            {
                Hide();
            }
            
        });
    }

    void Start()
    {
        mask.ResetAlpha(0.8f);
    }

    public static TextTips GetInstance()
    {
        if (_instance == null)
        {
            _instance = (GameObject.Instantiate(PrefabAssetManager.Load("Local/CommonUI/TextTips", typeof(GameObject))) as GameObject).GetComponent<TextTips>();
        }
        return _instance;
    }

    public void Show(string text, bool needPrint = false, System.Action eventOnContinue = null)
    {
        isActive = true;
        SoundManager.GetInstance().Play("sound_tips");
        GetInstance().gameObject.SetActive(true);

        transform.position = new Vector3(0, 0, -450);
        StartCoroutine(AnimationForCoroutine.AnimationOnItweenScale(gameObject, 0.8f, 1, 0.5f));


        delegateOnHide = eventOnContinue;

        // Saved so Hide can put the game speed back, including after the Test_Qi branch below
        // changes it.
        _timeScale = Time.timeScale;
        _instance.tips.text = text;
        AnimationForCoroutine.GetPlusString(_instance.tips, 370);
        // Read back from the label after GetPlusString rather than taken from the argument, so it
        // equals what is shown and the first OK tap hides instead of completing.
        _text = _instance.tips.text;

        if (SceneController.currentScene == SceneType.Test_Qi)
        {
            GameGlobal.SetTimeScale(false);
        }

    }




    /// <summary>
    /// Reveals _text a character at a time starting from the first two, waiting 0.04 s after each
    /// step unless the shown text ends in a space, so spaces add no delay.
    /// </summary>
    private IEnumerator PrintText()
    {
        
        for (int i = 1; i < _text.Length; i++)
        {


            _instance.tips.text = _text.Substring(0, i + 1);



            if (!_instance.tips.text.EndsWith(" "))
            {
                yield return new WaitForSeconds(0.04f);
            }
        }
    }

    /// <summary>
    /// Built on GetInstance, so calling it before any popup exists creates one from the prefab just
    /// to deactivate it.
    /// </summary>
    public static void Hide()
    {
     
        isActive = false;
        Time.timeScale = _timeScale;
        GetInstance().gameObject.SetActive(false);
        if (delegateOnHide != null)
        {
            delegateOnHide();
        }
    }

}
