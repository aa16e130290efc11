/*
 * Instantiates the daily task window once in Awake, then makes this object's button hide any
 * slider ad and show that window when released.
 */
using UnityEngine;

public class DailyTaskControl : MonoBehaviour {
	
	private BaseButton _button;
	private DailyTaskWindow _dailyTask;
	
	void Awake () 
	{
		
		_dailyTask = ((GameObject)Instantiate( PrefabAssetManager.Load("Local/Prefabs/UI/MainMenu/DailyTask",typeof(GameObject),false))).GetComponent<DailyTaskWindow>();
        _button = GetComponent<BaseButton>();
        _button.delegateUpEvent = () => {
            if(AdControl.instance != null)
                AdControl.instance.HideSliderAd();
            _dailyTask.Show();
		};
	}
}
