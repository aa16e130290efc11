/*
 * Static relay between the device widgets and a scene-level subscriber. Each public method may
 * play a sound, then raises its matching static event, but only when a handler is attached. Cards
 * and dialogs call these methods, while the research manager subscribes in Awake and unsubscribes
 * in OnDestroy, so with no subscriber only the sound plays.
 */
using UnityEngine;


public class DeviceCenterUIControler
{
    #region All Kinds Of Event Handle Center.
    public static event System.Action<ScriptableObstacle> eventOnShowDevicesCards;
    public static event System.Action<ScriptableObstacle> eventOnShowResearch;
    public static event System.Action<ScriptableObstacle, DeviceDialogMode> eventOnShowUpgrade;
    public static event System.Action<ScriptableObstacle> eventOnResearch;
    public static event System.Action<ScriptableObstacle> eventOnUpgrade;
    public static event System.Action eventOnRefreshCards;
    public static event System.Action eventOnRotateCards;
	/// <summary>
	/// The null check stops a call with no subscribers from throwing a NullReferenceException;
	/// unlike the Show methods, RefreshCards plays no sound.
	/// </summary>
	public static void RefreshCards() {
		if (eventOnRefreshCards != null) {
			eventOnRefreshCards();
		}
	}
	public static void RotateCards() {
		if (eventOnRotateCards != null) {
			eventOnRotateCards();
		}
	}
    public static void ShowDeviceCards(ScriptableObstacle device) {
        SoundManager.GetInstance().Play("tec_upgrade_button", 1f);
        if (eventOnShowDevicesCards != null) {
			eventOnShowDevicesCards(device);
        }
    }


    public static void ShowResearchDialog(ScriptableObstacle device) {
        SoundManager.GetInstance().Play("tec_upgrade_button", 1f);
        if (eventOnShowResearch != null) {
			eventOnShowResearch(device);
        }
    }


    public static void ShowUpgradeDialog(ScriptableObstacle device,DeviceDialogMode mode) {
         
        SoundManager.GetInstance().Play("tec_upgrade_button", 1f);
        if (eventOnShowUpgrade != null) {
			eventOnShowUpgrade(device,mode);
        }
    }


    public static void ResearchDevice(ScriptableObstacle device) {
		
        SoundManager.GetInstance().Play("research", 1f);
        
        if (eventOnResearch != null) {
			eventOnResearch(device);
        }
    }

    /// <summary>
    /// The mode argument goes no further, because eventOnUpgrade carries only the device, and this
    /// method plays no sound.
    /// </summary>
    public static void UpgradeDevice(ScriptableObstacle device, DeviceDialogMode mode) {
       
        if (eventOnUpgrade != null) {
			eventOnUpgrade(device);
        }
    }

    #endregion
}
