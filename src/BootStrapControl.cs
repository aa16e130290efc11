using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs the start on scene 0: binds the asset bundles, checks the version, connects, then sends a
/// returning player (a guid saved on the device) into the game and a new one to the logon page.
/// </summary>
public class BootStrapControl : MonoBehaviour
{
    /// <summary>
    /// A super user's pref changes are kept for the session only (PlayerPrefControler.SavePrefs).
    /// </summary>
    public static bool _isSuperUser = false;

    IEnumerator Start()
    {
        // Each bundle is the folder of that name under StreamingAssets.
        yield return StorageManager.LoadAssetBundle("Data", DataAssetManager.Bind);
        yield return StorageManager.LoadAssetBundle("Shader", ShaderAssetManager.Bind);
        yield return StorageManager.LoadAssetBundle("Sound", SoundAssetManager.Bind);
        // Every texture atlas ships in the one Texture bundle, bound under each texture type.
        yield return StorageManager.LoadAssetBundle("Texture", bundle =>
        {
            foreach (TextureType type in Enum.GetValues(typeof(TextureType)))
            {
                TextureAssetManager.Bind(type, bundle);
            }
        });

        yield return AssetDownLoadControl.UpdateApk();
        NetworkCenter.Connect();

        if (StorageManager.HadGuidLocal())
        {
            LogonReturningPlayer();
        }
        else
        {
            LoadingView.LoadLevelAsync(SceneType.LogonPage);
        }
    }

    /// <summary>
    /// Logs in as the account on the device (through Facebook when signed in there), loads its data
    /// and companions, then opens the first battle while the tutorial is at its start, else the menu.
    /// </summary>
    void LogonReturningPlayer()
    {
        bool facebook = FB.IsLoggedIn;
        bool guest = !facebook && string.IsNullOrEmpty(PlusPlugin.playerID);
        NetworkCenter.Login(() =>
        {
            NetworkCenter.InitialGameData(() =>
            {
                NetworkCenter.GetBattleCompanionFriends(true, () =>
                {
                    if (TutorialsControler.GetCurrentStep() <= 1)
                    {
                        LoadingView.LoadLevelAsync(SceneType.Test_Qi);
                    }
                    else
                    {
                        LoadingView.LoadLevelAsync(SceneType.Menu);
                    }
                }, false, facebook);
            }, false);
        }, guest, facebook, true);
    }
}
