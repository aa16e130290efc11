/*
 * Provides a persistent singleton that runs per-building countdowns. The end time is stored
 * through MenuController, so a wait that is restarted resumes from the saved deadline instead of
 * starting a new one.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameTimer : MonoBehaviour
{
    private static GameTimer _instance = null;
    public static GameTimer INSTANCE
    {
        get
        {
            if(_instance==null)
            { 
            // Created on first access as a new GameObject; its Awake keeps it across scene loads.
            _instance = (new GameObject("GameTimer")).AddComponent<GameTimer>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        // A second copy destroys itself, so the existing instance stays the only one.
        if (_instance != null && _instance != this)
        {
            GameObject.Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        _instance = null;
    }

    public void ExecuteDelay(System.Action action,float delay ,Action<float> onWaitting,BuildingType type)
    {
        StartCoroutine(RoutineExecuteDelay(action,delay,onWaitting,type));
    }

    /// <summary>
    /// With no saved time, for example now 1000 and an upgrade constant of 60, endTime becomes 1060
    /// and is saved. Each frame, onWaitting receives 60 down to 0, and action runs once SystemTime
    /// passes 1060. A nonzero saved time is reused as is.
    /// </summary>
    IEnumerator RoutineExecuteDelay(System.Action action, float delay, Action<float> onWaitting, BuildingType type)
    {
        int now = MenuController.SystemTime;
        int endTime;
        if (MenuController.GetTime(type) == 0)
        {
            endTime = now + MenuController.GetUpgradeTimeConst(type);
            MenuController.SetTime(type,endTime);
        }
        else
        {
            endTime = MenuController.GetTime(type);

        }
        while (MenuController.SystemTime <= endTime)
        {
            if (onWaitting != null)
            {
                onWaitting(endTime - MenuController.SystemTime);
            }
            yield return 0;
        }
        action();
        yield break;
    }
}
