using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ApplicationLifeTrace : MonoBehaviour
{
    #region Property

    private static ApplicationLifeTrace _instance;

    [SerializeField]
    private Countly _countly;

    [SerializeField]
    private CountlyForZEO _eventCountly;
    private int _stepCount = 0;
    private AndroidJavaClass _jc;

    #endregion Property

    #region Functions
    private int _assetVersion = 1;
    const string ChartBoostID = "YOUR_CHARTBOOST_APP_ID";
    const string ChartBoostSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";
    private const string VungleAppID = "com.lantevan.zeo";

    [ContextMenu("ClearPref")]
    public void ClearPref()
    {
        PlayerPrefs.DeleteAll();
    }
    private void Awake()
    {
        // The package check runs before any SDK or prefs setup, so a mismatched package quits the
        // app before anything else initialises.
        PackageNameCheck();
        FacebookManager.instance.Init();
        PlayerPrefControler.LoadPrefs();
        GameGlobal.GetFacebookIds();
        GameGlobal.GetGoogleIds();

        SceneController.Reset();
        AndroidSystem.AquireScreenAwake();
        _countly.Init("http://analytics.example", "YOUR_COUNTLY_APP_KEY", GameConstant.GameVersion);
        _eventCountly.Init("http://events.example:8089", VungleAppID, GameConstant.GameVersion);
        // DontDestroyOnLoad keeps this object, and with it the pause and quit handlers, alive
        // across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        AppLovin.InitializeSdk();
        Chartboost.CBBinding.init(ChartBoostID, ChartBoostSignature);

        GooglePlusManager.Init();
        IAPHelper.Setup();

        StartCoroutine(RoutineInitAd());
    }

    void OnApplicationQuit()
    {
        // Prefs loaded in Awake are written back here, so changes made during the session persist.
        PlayerPrefControler.SavePrefs();
        NetworkCenter.DisConnect();
    }

    void OnEnable()
    {
        // Chartboost is initialised again on every enable with the same ID and signature used in
        // Start, and OnDisable destroys it.
        Chartboost.CBBinding.init(ChartBoostID, ChartBoostSignature);
    }

    private void OnApplicationPause(bool paused)
    {
        Chartboost.CBBinding.pause(paused);

        // The screen-awake lock taken in Awake is released while the app is paused and taken again
        // when it resumes.
        if (paused)
        {
            AndroidSystem.ReleaseScreenAwake();
        }
        else
        {
            AndroidSystem.AquireScreenAwake();
        }

        if (paused)
        {
            // This runs only when the app is pausing: if ConnectServerAndLogin returns false, the
            // pending download callback is invoked, if one is set.
            if( !NetworkCenter.ConnectServerAndLogin() )
            {
                Log.Error( "DynamicResources.downloadCallBack!=null==" + ( DynamicResources.downloadCallBack != null ) );
                if ( DynamicResources.downloadCallBack != null )
                {
                    DynamicResources.downloadCallBack();
                }
            }
        }
    }

    void OnDisable()
    {
        Chartboost.CBBinding.destroy();
    }

    private IEnumerator RoutineInitAd()
    {
        FTGameAdLoader.StartLoad(3);
        Lantevan.BannerAd.FTAdGlobalSetting.LoadSetting();

        float time = Time.realtimeSinceStartup;
        // Yields one frame at a time until both the ad loader and the banner settings report done,
        // or until the elapsed realtime in seconds passes the limit; only then is _stepCount
        // incremented.
        while (Time.realtimeSinceStartup - time < 10000000 && 
            (!FTGameAdLoader.isDone || !Lantevan.BannerAd.FTAdGlobalSetting.isDone))
        {
            yield return 0;
        }
        _stepCount++;
    }

    private void PackageNameCheck()
    {
        _jc = new AndroidJavaClass("com.lantevan.notification.GoogleServiceManager");
        // The package name is read through a static Java method, and any value other than
        // VungleAppID ends the application.
        string packagename = _jc.CallStatic<string>("getPackageName");
        Log.Error("package name:  " + packagename);
        if (packagename != VungleAppID && packagename != VungleAppID )
        {
            Application.Quit();
        }
    }
    #endregion Functions
}
