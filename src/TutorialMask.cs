using System;
using UnityEngine;

/// <summary>
/// Singleton full-screen tutorial panel: a person with a main line and a smaller note ('&amp;' breaks
/// it into lines). A press anywhere closes it and calls back.
/// </summary>
public class TutorialMask : BaseMonoBehaviour
{
    public Sprite person;
    /// <summary>
    /// Indexed by PersonType.
    /// </summary>
    public TextureRegion[] personTextures;
    public NativeTextSprite mainText;
    public NativeTextSprite smallText;

    private static TutorialMask _instance;
    private static bool _personFadeIn;
    private Action _callBack;
    private bool _pauseTime;
    private float _timeScale = 1;

    public static TutorialMask GetInstance()
    {
        if (_instance == null)
        {
            _instance = ((GameObject)Instantiate(PrefabAssetManager.Load("Local/CommonUI/TutorialMask", typeof(GameObject), false))).GetComponent<TutorialMask>();
        }
        return _instance;
    }

    /// <summary>
    /// While on, the person fades in on each Show.
    /// </summary>
    public static void SetPersonFadeIn(bool fadeIn)
    {
        _personFadeIn = fadeIn;
    }

    void Awake()
    {
        _instance = this;
        transform.position = new Vector3(0, 0, -380);
        touchableObject.SetClickEvent(() => { Hide(); });
        gameObject.SetActive(false);
    }

    /// <summary>
    /// With enableTimeScale the game is paused while the panel shows and its time scale restored
    /// on close; otherwise time is left as it is.
    /// </summary>
    public void Show(PersonType type, string main, string small, Action callBack = null, bool enableTimeScale = true)
    {
        _callBack = callBack;
        _pauseTime = enableTimeScale;
        if (enableTimeScale)
        {
            _timeScale = Time.timeScale;
            Time.timeScale = 0;
        }
        person.SetImageRegion(personTextures[(int)type]);
        mainText.text = main;
        AnimationForCoroutine.GetPlusString(mainText, 500f);
        smallText.text = small;
        AnimationForCoroutine.GetPlusString(smallText, 500f);
        gameObject.SetActive(true);
        if (_personFadeIn)
        {
            StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(person.transform, 0.5f, 0, 1));
        }
    }

    /// <summary>
    /// The callback is cleared before it runs, so a callback that shows the next panel keeps its own.
    /// </summary>
    private void Hide()
    {
        gameObject.SetActive(false);
        if (_pauseTime)
        {
            Time.timeScale = _timeScale;
        }
        Action callBack = _callBack;
        _callBack = null;
        if (callBack != null)
        {
            callBack();
        }
    }

    void OnDestroy()
    {
        _instance = null;
    }
}
