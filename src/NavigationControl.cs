/*
 * Controls the Android system navigation bar from Unity by reaching the current activity, its
 * window and the window's decor view through JNI, then setting the view's system UI visibility
 * flags. Initial must run first, as Awake does, because the other methods work through the three
 * cached static handles, which stay null on other platforms. Visibility changes are wrapped in
 * runOnUiThread runnables, and SetNavState chooses show or hide from where a new touch lands in
 * world space.
 */
using UnityEngine;

public class NavigationControl : MonoBehaviour
{

    public delegate int GetFlag();
    public delegate void RunPtr();

	private const int SYSTEM_UI_FLAG_HIDE_NAVIGATION = 2;
	
	private const int SYSTEM_UI_FLAG_FULLSCREEN = 4;

    private static AndroidJavaObject activityInstance;

    private static AndroidJavaObject windowInstance;

    private static AndroidJavaObject viewInstance;

    public static int navFlag = 0;

    public static void HideNav()
    {
         // The flag value replaces the view's whole visibility set rather than being OR-ed in, so
         // any other visibility bits on the view are cleared.
         viewInstance.Call("setSystemUiVisibility", SYSTEM_UI_FLAG_HIDE_NAVIGATION);
    }

    public static void ShowNav()
    {
         // Zero clears every visibility flag, which brings the navigation bar back.
         viewInstance.Call("setSystemUiVisibility", 0);
    }

    public static int GetNav()
    {
      return  viewInstance.Call<int>("getSystemUiVisibility");
    }

    public static void Initial()
    {
        if (Application.platform == RuntimePlatform.Android) 
        {
            using(AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				
				activityInstance = playerClass.GetStatic<AndroidJavaObject>("currentActivity");


               
                windowInstance = activityInstance.Call<AndroidJavaObject>("getWindow");

                viewInstance = windowInstance.Call<AndroidJavaObject>("getDecorView");
            }
        }
    }

	public static void SetNavState()
	{
		if(viewInstance != null)
		{
			// Only the first touch that began this frame is acted on; the break below skips the
			// rest.
			for(int i = 0; i < Input.touches.Length; i++)
			{
				if(Input.touches[i].phase == TouchPhase.Began)
				{
					Vector2 position = (Vector2)SingletonMonoBehaviour<Camera2D>.instance.camera.ScreenToWorldPoint(new Vector3(Input.touches[i].position.x, Input.touches[i].position.y, 0));
					
					Debug.Log("Positon" + position);
					
					AndroidJavaRunnable runnable;

					if(position.x > 425)
					{
						runnable = new AndroidJavaRunnable(ShowNav);
					}
					else
					{
						runnable = new AndroidJavaRunnable(HideNav);
					}

					activityInstance.Call("runOnUiThread", runnable);
					
					break;
				}
			}
		}

	}

    public static void HideNavigation()
    {
		AndroidJavaRunnable runnable = new AndroidJavaRunnable(HideNav);
		// Unlike SetNavState, these two do not check that Initial found a view before using
		// activityInstance.
		MainThreadRunner.Run(()=>activityInstance.Call("runOnUiThread", runnable));
    }

    public static void ShowNavigation()
    {
		AndroidJavaRunnable runnable = new AndroidJavaRunnable(ShowNav);
		MainThreadRunner.Run(()=>activityInstance.Call("runOnUiThread", runnable));
    }

    void Awake()
    {
        Initial();

        if (viewInstance != null)
        {
            HideNavigation();
        }
    }
}
