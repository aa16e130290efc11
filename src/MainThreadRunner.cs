using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs coroutines for static code and actions handed in from any thread, on a hidden object
/// that survives scene loads.
/// </summary>
public class MainThreadRunner : MonoBehaviour
{
    private static MainThreadRunner _instance;
    private static readonly Queue<Action> _actions = new Queue<Action>();

    private static MainThreadRunner GetRunner()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("MainThreadRunner");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<MainThreadRunner>();
        }
        return _instance;
    }

    public static Coroutine RunCoroutine(IEnumerator routine)
    {
        return GetRunner().StartCoroutine(routine);
    }

    /// <summary>
    /// Runs the action in the next frame's Update.
    /// </summary>
    public static void Run(Action action)
    {
        lock (_actions)
        {
            _actions.Enqueue(action);
        }
        GetRunner();
    }

    public static void StopAllCoro()
    {
        GetRunner().StopAllCoroutines();
    }

    void Update()
    {
        while (true)
        {
            Action action;
            lock (_actions)
            {
                if (_actions.Count == 0)
                    return;
                action = _actions.Dequeue();
            }
            action();
        }
    }
}
