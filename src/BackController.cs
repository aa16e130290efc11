/*
 * Each frame, when global flags allow, an Escape press triggers exactly one action, picked by a
 * fixed priority: close the topmost known popup, run a registered back callback, raise the pause
 * event, offer the exit window, or load the previous level. Windows claim the back key by setting
 * hasWindowOpen to true and registering a callback with SetBackEvent.
 */
using UnityEngine;
public class BackController : MonoBehaviour
{
		static bool _hasWindowOpen;
		static System.Action _eventOnBack = null;
		public static event System.Action showPauseWindow;
		public static System.Action hideBindWindow = null;
	 
		public static bool hasWindowOpen {
				set{ 
						_hasWindowOpen = value;
						// Clearing the flag also drops the stored callback, so reopening a window
						// later cannot run a handler left by an earlier one.
						if (!value)
								_eventOnBack = null;
				}
				get{ return _hasWindowOpen;}
		}

	
		/// <summary>
		/// This only stores the callback. It runs on Escape only while hasWindowOpen is true and no
		/// higher-priority popup is active.
		/// </summary>
		public static void SetBackEvent (System.Action eventOnBack)
		{
				_eventOnBack = eventOnBack;
		}

		
		void HandleBackEvent ()
		{
				// The branch order is the priority: the first true condition wins, so each press
				// runs only one action.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						SoundManager.GetInstance ().Play ("button");
				
						if (TextTips.isActive) {
								TextTips.Hide ();		
						} else if (NetWorkMask.isActive) {
								// The network mask swallows the key with no action, although the
								// click sound above has already played.
								return;		
						} else if (RewardWindowView.isActive) {
								RewardWindowView.GetInstance ().Hide ();
						} else if (ConfirmWindow.isActive) {
								ConfirmWindow.GetInstance ().Hide ();
								ConfirmWindow.GetInstance ().DoCancelEvent ();
						} else if (DynamicResources.isDownloading) {
								ExitGameController.GetInstance ().ShowExitWindow ();
						} else if (GemsExchangeWindow.isActive) {
								GemsExchangeWindow.GetInstance ().Hide ();
						} else if (GemsWindowView.isActive) {
								GemsWindowView.GetInstance ().Hide ();
						} else if (TipsWindow.isShow) {
							
								TipsWindow.Hide ();
						} else if (AddPowerWindow.isActive) {
								AddPowerWindow.GetInstance ().Hide ();
						} else if (NoticesWindow.isActive) {
								NoticesWindow.GetInstance ().Hide ();
						} else if (BindingTipsWindow.isBindShow) {
								if (hideBindWindow != null)
										hideBindWindow ();
						} else if (_hasWindowOpen) {
							
								if (_eventOnBack != null)
										_eventOnBack ();
						} else if (LoadingView.currentScene == SceneType.Test_Qi) {
								if (showPauseWindow != null)
										showPauseWindow ();		
						} else if (LoadingView.currentScene == SceneType.Menu || LoadingView.currentScene == SceneType.BootStrap || LoadingView.currentScene == SceneType.LogonPage) {
						
								ExitGameController.GetInstance ().ShowExitWindow ();
						} else
								LoadingView.LoadLevelBack ();
				} 
		}
	
		void Update ()
		{
				// While any of these flags blocks handling, Escape presses are lost, because
				// GetKeyDown is true only in the frame of the press.
				if (GameGlobal.isBackEnable && !GameGlobal.isAnimationPlay && !LoadingView.isLoading && !CloudAnimation.isActive)
						HandleBackEvent ();
		}
}
