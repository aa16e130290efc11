/*
 * A sliding dialog with close, continue and check buttons. Show stores a callback and tweens the
 * panel down from y 515 to y 15. Hide tweens it up to y 500, and the tween's oncomplete then
 * deactivates it through EndOfHide. Continue hides the panel at once, with no slide, and then runs
 * the stored callback. Check loads a different scene depending on the PowerTipsUI warning flags.
 */
using System;
using UnityEngine;

public class CheckPowerWindow : MonoBehaviour
{
    public TouchableObject closeBt;

    public TouchableObject continueButton;

    public TouchableObject checkButton;

    public NativeTextSprite content;

    public Sprite image;

    /// <summary>
    /// Set by Show and run only by the continue button; closing keeps it, and the next Show
    /// replaces it.
    /// </summary>
    private Action _delegateOnContinue;

    private void Awake()
    {
        this.closeBt.gameObject.SetActive(true);
        this.closeBt.SetClickEvent(delegate { this.Hide(); });
        this.continueButton.SetClickEvent(delegate
        {
            base.gameObject.SetActive(false);
            if (this._delegateOnContinue != null)
            {
                this._delegateOnContinue();
            }
        });
        this.checkButton.SetClickEvent(delegate
        {
            // The gun warning is tested first and returns, so when both flags are set only the
            // menu scene with the gun dialog is loaded.
            if (PowerTipsUI.gunWarning)
            {
                MenuManager.menuState = MenuSceneState.GunDialogShow;
                LoadingView.LoadLevelAsync(SceneType.Menu, null);
                DataAnalysis.CheckWeapons();
                return;
            }

            if (PowerTipsUI.deviceWarning)
            {
                LoadingView.LoadLevelAsync(SceneType.DeviceCenter, null);
                DataAnalysis.CheckDevices();
            }
        });
    }

    public void Show(Action callBack)
    {
        base.gameObject.SetActive(true);
        // Resets the start point above the view before tweening, so the panel drops in from the
        // same place even after a half-finished Hide.
        base.gameObject.transform.position = new Vector3(0f, 515f, -260f);
        this._delegateOnContinue = callBack;
        // ignoretimescale keeps the tween moving while Time.timeScale is zero.
        iTween.MoveTo(base.gameObject,
            iTween.Hash("y", 15, "easetype", iTween.EaseType.easeOutBack, "time", 0.4f, "ignoretimescale", true));
    }

    public void Hide()
    {
        // The oncomplete handler is looked up by the string "EndOfHide", so renaming that method
        // stops the panel from being deactivated.
        iTween.MoveTo(base.gameObject,
            iTween.Hash("y", 500, "easetype", iTween.EaseType.easeInBack, "time", 0.4f, "oncomplete", "EndOfHide",
                "ignoretimescale", true));
    }

    private void EndOfHide()
    {
        base.gameObject.SetActive(false);
    }
}
