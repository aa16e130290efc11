/*
 * At Awake, loads the scene's UI prefab named after uiName and shows ads for the menu and mission
 * screens.
 */
using UnityEngine;

public class ScenceUILoader : MonoBehaviour
{
    public SceneUI uiName;

    public bool _showFPS;

    void Awake()
    {
        GameGlobal.SetTimeScale(true);

        // The path comes from the enum name; for example, MenuUI gives
        // Local/Prefabs/UIPrefab/MenuUI.
        GameObject ui = Instantiate(PrefabAssetManager.Load("Local/Prefabs/UIPrefab/" + uiName.ToString(), typeof(GameObject)) as GameObject,
                                        Vector3.zero, transform.rotation) as GameObject;

        if (uiName == SceneUI.MenuUI || uiName == SceneUI.MissionUI)
        {
            // The slider ad needs both the unlocked-level threshold and a live AdControl. Only the
            // menu also gets the big ad.
            if (MissionData.GetUnlockedLevelID() >= 101203 && AdControl.instance != null)
            {
                AdControl.instance.ShowSliderAd();
            }
        }
        if (uiName == SceneUI.MenuUI && AdControl.instance != null)
        {
            AdControl.instance.ShowBigAd();
        }
        ui.transform.position = Vector3.zero;
    }
}
