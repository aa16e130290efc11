/*
 * Lazily creates one shared instance on the first GetInstance call; ShowExitWindow opens the
 * confirm window with the quit tips and calls Application.Quit only from its callback.
 */
using UnityEngine;

/// <summary>
/// Asks before quitting the game; OK quits.
/// </summary>
public class ExitGameController
{
    static ExitGameController _instance;

    public static ExitGameController GetInstance()
    {
        if (_instance == null)
        {
            _instance = new ExitGameController();
        }
        return _instance;
    }

    public void ShowExitWindow()
    {
        ConfirmWindow.GetInstance().InitialWindow(TextNames.QUIT_TIPS, delegate
        {
            Application.Quit();
        });
    }
}
