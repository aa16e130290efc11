/*
 * Shows a positioned tooltip through a singleton kept across scenes. Show places it at a point,
 * fades in its background, fits the text and can start a two-second self-hide. The OK button hides
 * and then runs the stored callback once, while tapping the mask only hides. SetParent attaches
 * the window to another transform, and Hide detaches it before deactivating, so it is not left
 * inside that hierarchy.
 */
using UnityEngine;
using System.Collections;
using System;

public class TipsWindow : BaseMonoBehaviour
{
    public NativeTextSprite tips;
    public NativeTextSprite smallTips;
    public TouchableObject okButton;
    public TouchableObject mask;
    public GameObject bg;
    public GameObject arrow;

    private System.Action _callBack;
    public static bool isShow = false;


	private static TipsWindow _instance = null;
	private void Awake()
	{
		_instance = this;
		DontDestroyOnLoad(this);
        // The mask closes without invoking _callBack; the callback stays stored until the next
        // Show replaces it.
        mask.SetClickEvent(() =>
        {
            Hide();
        });
		okButton.SetClickEvent(() =>
        {
			Hide();
			if(_callBack!=null)
			{
				_callBack();
				_callBack = null;
			}				
		});
	}

	public static TipsWindow GetInstance()
	{
	    if (_instance == null)
	    {
            _instance = (GameObject.Instantiate(PrefabAssetManager.Load("Local/CommonUI/TipsWindow", typeof(GameObject))) as GameObject).GetComponent<TipsWindow>();
	    }
		return _instance;
	}
    
	public void Show(string text,Vector2 pos, bool needButton, System.Action callBack = null, float textScale= 1,bool needHide = true)
	{
        isShow = true;
        SoundManager.GetInstance().Play("sound_tips");
        _callBack = callBack;

        bg.SetActive(true);
		GetInstance().gameObject.SetActive(true);
        StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(bg.transform, 0.2f, 0, 1));
		GetInstance().gameObject.transform.position = new Vector3(pos.x,pos.y,-310);
		_instance.tips.text = text;
        // The y scale is negated, so textScale 1 gives (1, -1, 1); SetTextScale writes the same
        // form.
        tips.transform.localScale = new Vector3(textScale, -1 * textScale, 1);
        // The value shrinks as the text grows: textScale 2 passes 120, textScale 0.5 passes 480.
        AnimationForCoroutine.GetPlusString(_instance.tips, 240 / textScale);
	    smallTips.gameObject.SetActive(false);
        okButton.gameObject.SetActive(needButton);


        // A new showing replaces the hide timer of one still on screen.
        StopCoroutine("SelfHide");
        if (needHide)
        {
            // Started by name so the string-based StopCoroutine above can find it on the next
            // Show.
            StartCoroutine("SelfHide");
        }
	    

	}

    public void SetTextScale(float scale)
    {
        tips.transform.localScale = new Vector3(scale, -1 * scale, 1);
    }

    /// <summary>
    /// Puts the arrow at one of four corners: 1 is (132, -59), 2 is (-132, -59), 3 is (-132, 59),
    /// any other value (132, 59). The x scale is -1 on the positive-x side, mirroring the arrow,
    /// and the y scale follows the sign of y.
    /// </summary>
    public void SetArrowPosition(int index = 1)
    {
        if (index == 1)
        {
            arrow.transform.localPosition = new Vector3(132f, -59, -1);
            arrow.transform.localScale = new Vector3(-1, -1, 1);
        }
        else if (index == 2)
        {
            arrow.transform.localPosition = new Vector3(-132f, -59, -1);
            arrow.transform.localScale = new Vector3(1, -1, 1);
        }
        else if (index == 3)
        {
            arrow.transform.localPosition = new Vector3(-132f, 59, -1);
            arrow.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            arrow.transform.localPosition = new Vector3(132f, 59, -1);
            arrow.transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    /// <summary>
    /// smallTips is filled first, the main Show then hides it, and it is turned back on afterwards;
    /// this overload always uses text scale 1 and the self-hide.
    /// </summary>
    public void Show(string text,string smallText, Vector2 pos, bool needButton, System.Action callBack = null)
    {
        smallTips.text = smallText;
        AnimationForCoroutine.GetPlusString(smallTips, 250);
        Show(text, pos, needButton, callBack);
        smallTips.gameObject.SetActive(true);
    }

    /// <summary>
    /// After 2 s, fades the background over 0.2 s and deactivates; deactivating the GameObject also
    /// ends its coroutines, so a Hide before the timer fires stops this one.
    /// </summary>
    public IEnumerator SelfHide()
    {
        yield return new WaitForSeconds(2);
        if (gameObject.activeSelf)
        {
            StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(bg.transform, 0.2f, 1, 0));
            yield return new WaitForSeconds(0.2f);
            gameObject.SetActive(false);
            isShow = false;
        }
    }

    public static void SetParent(Transform tran)
    {
        GetInstance().gameObject.transform.parent = tran;
    }
	public static void Hide()
	{
        GetInstance().gameObject.transform.parent = null;
		GetInstance().gameObject.SetActive(false);
        isShow = false;
	}


	
}
