/*
 * Shows a short warning banner through a lazily created singleton, sliding it with iTween from y
 * 300 down to 215 and back. While a banner is on its way, a further Show only replaces the text,
 * keeping the current colour and timing. The return tween calls OnHide, which clears _isAppear so
 * the next call starts a fresh slide.
 */
using UnityEngine;
using System.Collections;

public class TipsWordsView : MonoBehaviour {
    public NativeTextSprite warningText;
    private string _text;
    private static TipsWordsView _instance;
    private bool _isAppear;

	public static TipsWordsView GetInstance()
    {
        if (_instance == null)
        {
            _instance = (GameObject.Instantiate(PrefabAssetManager.Load("Local/CommonUI/WarningText", typeof(GameObject))) as GameObject).GetComponent<TipsWordsView>();
        }
        return _instance;
    }

	public void Show(string text, TipsColor color = TipsColor.White )
    {
        if (_isAppear)
        {
            _instance.warningText.text = text;
        }
        else
        {
            _isAppear = true;
            _instance.gameObject.SetActive(true);
            transform.position = new Vector3(0f,300f,-380);
            SetTextColor(color);
            _instance.warningText.text = text;
            // Clears leftover tweens before queuing two: the drop takes 0.4 s, the return starts
            // 1.5 s after this call and ends near 1.9 s, then OnHide runs.
            iTween.Stop(gameObject);
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 215f, -380), "easetype", iTween.EaseType.easeOutQuart, "time", 0.4f));
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 300f, -380), "delay", 1.5f, "easetype", iTween.EaseType.easeInQuart, "time", 0.4f, "oncomplete", "OnHide"));
        }

    }

    void OnHide()
    {
        _isAppear = false;
    }

    /// <summary>
    /// Channels are 0 to 255 values divided by 255; Golden is (255, 186, 0), and White and any
    /// unlisted value are full white.
    /// </summary>
    private void SetTextColor(TipsColor color)
    {
        switch (color)
        {
            case TipsColor.Golden:
                warningText.textMesh.Color = new Color(255f / 255, 186f / 255, 0f / 255, 255f / 255);
                break;
            case TipsColor.Red:
                warningText.textMesh.Color = new Color(255f / 255, 0f / 255, 0f / 255, 255f / 255);
                break;
            case TipsColor.White:
                warningText.textMesh.Color = new Color(255f / 255, 255f / 255, 255f / 255, 255f / 255);
                break;
            default:
                warningText.textMesh.Color = new Color(255f / 255, 255f / 255, 255f / 255, 255f / 255);
                break;
        }
    }
    /// <summary>
    /// Waits 0.5 s, fades the whole banner over 2 s, then deactivates it.
    /// </summary>
    private IEnumerator FadeOut()
    {
        yield return new WaitForSeconds(0.5f);
        yield return StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(transform, 2f,1,0));
        gameObject.SetActive(false);
    }
	
}
