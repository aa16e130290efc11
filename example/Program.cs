using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It registers the scenes the game loads, each builder making
/// the GameObjects that hold the scripts of that scene, loads scene 0 (BootStrap) and runs frames
/// until Application.Quit or the time limit, printing the log.
/// </summary>
public class Program
{
    const float TIME_LIMIT = 120f;

    public static void Main()
    {
        Log.showLog = true;
        RegisterLoadingCurtain();
        Engine.RegisterScene(SceneType.BootStrap.ToString(), BuildBootStrap);
        RegisterUIScene(SceneType.LogonPage, SceneUI.LogonUI);
        RegisterUIScene(SceneType.Menu, SceneUI.MenuUI);
        RegisterUIScene(SceneType.WorldScene, SceneUI.MissionUI);
        RegisterUIScene(SceneType.Test_Qi, SceneUI.GamingUI);
        RegisterUIScene(SceneType.DeviceCenter, SceneUI.DeviceCenterUI);
        RegisterUIScene(SceneType.WeaponCenter, SceneUI.WeaponTecUI);
        RegisterUIScene(SceneType.Gacha, SceneUI.GachaUI);
        RegisterUIScene(SceneType.Gems, SceneUI.GemsUI);
        RegisterUIScene(SceneType.SundryGoods, SceneUI.ShopUI);

        Application.LoadLevel(SceneType.BootStrap.ToString());
        Engine.Run(TIME_LIMIT);
        Console.WriteLine(Engine.quit
            ? "The game quit (Application.Quit) after " + Time.time + " s."
            : "Time limit of " + TIME_LIMIT + " s reached in scene " + LoadingView.currentScene + ".");
    }

    /// <summary>
    /// Scene 0: the objects that live through the whole run, and BootStrapControl.
    /// </summary>
    static void BuildBootStrap()
    {
        GameObject life = Inactive("ApplicationLifeTrace");
        ApplicationLifeTrace trace = life.AddComponent<ApplicationLifeTrace>();
        SetField(trace, "_countly", life.AddComponent<Countly>());
        SetField(trace, "_eventCountly", life.AddComponent<CountlyForZEO>());
        life.AddComponent<BackController>();

        GameObject vungle = Inactive("VungleControl");
        vungle.AddComponent<VungleControl>();
        GameObject sound = Inactive("SoundManager");
        sound.AddComponent<SoundManager>();
        GameObject ad = Inactive("AdControl");
        ad.AddComponent<AdControl>();
        GameObject boot = Inactive("BootStrapControl");
        boot.AddComponent<BootStrapControl>();

        // Awake runs in the order the scene lists its objects.
        foreach (GameObject go in new[] { life, vungle, sound, ad, boot })
        {
            go.SetActive(true);
        }
    }

    /// <summary>
    /// The loading curtain's prefab (its two halves, the bar, the smoke and the tip line), which
    /// LoadingView makes its instance from when first shown.
    /// </summary>
    static void RegisterLoadingCurtain()
    {
        GameObject go = new GameObject("LoadingView");
        Engine.RegisterAsset("Local/CommonUI/LoadingObject", go);
        go.AddComponent<TouchableObject>();
        LoadingView view = go.AddComponent<LoadingView>();
        view.top = Child(go, "Top");
        view.bottom = Child(go, "Bottom");
        view.loadingWrapper = Child(go, "LoadingWrapper");
        view.loadingBar = Child(view.loadingWrapper, "LoadingBar").AddComponent<Sprite>();
        view.smoke = Child(go, "Smoke").AddComponent<ParticleSystem>();
        view.tips = Child(go, "Tips").AddComponent<NativeTextSprite>();
    }

    /// <summary>
    /// A scene that holds its UI loader; the UI itself is the prefab the loader instantiates.
    /// </summary>
    static void RegisterUIScene(SceneType scene, SceneUI ui)
    {
        Engine.RegisterScene(scene.ToString(), () =>
        {
            GameObject go = Inactive("ScenceUILoader");
            go.AddComponent<ScenceUILoader>().uiName = ui;
            go.SetActive(true);
        });
    }

    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static void SetField(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
