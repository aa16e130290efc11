using System;
using System.Diagnostics;
using UnityEngine;
using Xunit;

/// <summary>
/// The start: boot, logon, scene changes, the back key, settings and the main menu. Every test
/// begins behind ApplicationLifeTrace's package check: it builds the scene's other scripts.
/// </summary>
public class StartTests
{
    public StartTests()
    {
        Engine.Reset();
        UserInformation.ResetDelegate();
    }

    #region the host's part

    static GameObject Child(GameObject parent, string name, float x = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, 0, -1);
        return go;
    }

    /// <summary>
    /// A prefab the scene's objects point to: out of the scene, only its copies wake.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        Engine.RegisterAsset("prefab/" + name, go);
        return go;
    }

    #endregion

    [Fact]
    public void MenuBuildingUpgradeFinishesAfterItsTimer()
    {
        // The menu was left while the laboratory's first upgrade ran; its timer has a moment left.
        BuildingType type = BuildingType.Laboratory;
        MenuController.SetBuildingStatus(type, 1);
        MenuController.SetTime(type, MenuController.SystemTime + 20);

        GameObject go = new GameObject("Laboratory");
        go.SetActive(false);
        go.AddComponent<TouchableObject>();
        MenuBuilding building = go.AddComponent<MenuBuilding>();
        building.buildingType = type;
        building.PrefabBaseBuilding = Prefab("Base");
        building.PrefabJunor = Prefab("Junior");
        building.PrefabMiddle = Prefab("Middle");
        building.PrefabAdvanced = Prefab("Advanced");
        building.PrefabUpdateDeviceJunor = Prefab("UpdateDeviceJunior");
        building.PrefabUpdateDevice = Prefab("UpdateDevice");
        building.PrefabBuildUI = Prefab("BuildUI");
        building.PrefabBuildUI.AddComponent<TouchableObject>();
        building.PrefabTimeBar = Prefab("TimeBar");
        TimerCountDownView bar = building.PrefabTimeBar.AddComponent<TimerCountDownView>();
        bar.timeTextObject = Child(building.PrefabTimeBar, "Time");
        bar.timeTextObject.AddComponent<NativeTextSprite>();
        UpdateProgressBar progress = Child(building.PrefabTimeBar, "UpdateProgressBar").AddComponent<UpdateProgressBar>();
        progress.progressBar = Child(progress.gameObject, "Bar");
        progress.progressBarBottom = Child(progress.gameObject, "Bottom");
        progress.progressBarFlag = Child(progress.gameObject, "Flag");
        foreach (GameObject part in new[] { progress.progressBar, progress.progressBarBottom, progress.progressBarFlag })
        {
            part.AddComponent<Sprite>();
        }
        go.SetActive(true);

        Engine.Frame();
        Assert.Equal(0, MenuController.GetLevel(type));
        Assert.NotNull(go.transform.Find("UpdateDeviceJunior(Clone)"));
        Assert.True(go.transform.Find("TimeBar(Clone)").gameObject.activeSelf);

        Stopwatch clock = Stopwatch.StartNew();
        while (MenuController.GetBuildingStatus(type) == 1 && clock.ElapsedMilliseconds < 3000)
        {
            Engine.Frame();
        }
        Engine.Frame();
        Assert.Equal(0, MenuController.GetBuildingStatus(type));
        Assert.Equal(1, MenuController.GetLevel(type));
        Assert.Equal(0, MenuController.GetTime(type));
        Assert.NotNull(go.transform.Find("Junior(Clone)"));
        Assert.Null(go.transform.Find("UpdateDeviceJunior(Clone)"));
        Assert.False(go.transform.Find("TimeBar(Clone)").gameObject.activeSelf);
    }
}
