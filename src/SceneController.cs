using System;
using System.Collections.Generic;

/// <summary>
/// Tracks the scene the game is in and the way back, for the loading curtain. A visit to BootStrap
/// or Test_Qi starts the way back afresh, as LoadingView's page stack does.
/// </summary>
public class SceneController
{
    private static Stack<SceneType> _history = new Stack<SceneType>();

    public static SceneType currentScene { get; private set; }

    public static void Reset()
    {
        _history.Clear();
        currentScene = SceneState.START;
    }

    /// <summary>
    /// Reports the progress, moves to the scene, then calls onDone to load it. With keepHistory the
    /// scene left is kept for Back.
    /// </summary>
    public static void ToScene(SceneType type, Action<float> onProgress, Action onDone, object sceneData, bool keepHistory)
    {
        if (keepHistory)
        {
            if (currentScene == SceneType.BootStrap || currentScene == SceneType.Test_Qi)
            {
                _history.Clear();
            }
            else
            {
                _history.Push(currentScene);
            }
        }
        currentScene = type;
        if (onProgress != null)
        {
            onProgress(1f);
        }
        if (onDone != null)
        {
            onDone();
        }
    }

    /// <summary>
    /// Moves to the scene kept last, or to Menu when none is kept, then calls onDone to load it.
    /// </summary>
    public static void Back(Action<float> onProgress, Action onDone, object sceneData)
    {
        currentScene = _history.Count != 0 ? _history.Pop() : SceneType.Menu;
        if (onProgress != null)
        {
            onProgress(1f);
        }
        if (onDone != null)
        {
            onDone();
        }
    }
}
