/*
 * Runs a slide-in popup with three daily task rows. Awake creates the rows, wires the close and
 * refresh buttons, and deactivates the window. Show sets the open-window flag, asks the server for
 * the task list and fills the rows in its callback, fades in the mask and tweens the panel into
 * place. Hide tweens the panel away, and EndOfHide deactivates it and clears the flag. Refresh
 * asks for confirmation, then calls the server and refills the rows from
 * NoticeAndActivityData.dailyTaskList.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyTaskWindow : MonoBehaviour
{
    const int DAILYTASK_COUNT = 3;
    private Mask _mask;
	private BaseButton _close;
	private BaseButton _refresh;
	
	private NativeTextSprite _title;
	private NativeTextSprite _refreshText;
	
	private GameObject _dailyTaskItemPrefab;
	private List<DailyTaskItem> _items;

	/// <summary>
	/// Vertical travel of the panel. Show places it at y = 520 (−_offsetY + 20) and tweens to 0,
	/// and Hide tweens it to y = 500.
	/// </summary>
	private int _offsetY = -500;
	
    private GameObject dailyTaskItemPrefab {
		get{
            if(_dailyTaskItemPrefab == null)
			    _dailyTaskItemPrefab = PrefabAssetManager.Load("Local/Prefabs/UI/MainMenu/DailyTaskItem",typeof(GameObject),false) as GameObject;
			return _dailyTaskItemPrefab;
		}
	}
	private Mask mask{
		get{
            if(_mask == null)
			    _mask = transform.Find("Mask").GetComponent<Mask>();
			return _mask;
		}
	}
	
    private List<DailyTaskItem> items{
        get{
            if(_items == null)
                _items = new List<DailyTaskItem>();
            return _items;
        }
    }
	
	private BaseButton close{
		get{
            if(_close == null)
			    _close = transform.Find("Close").GetComponent<BaseButton>();
			return _close;
		}
	}
	
	private BaseButton refresh{
		get{
            if(_refresh == null)
			    _refresh = transform.Find("RefreshButton").GetComponent<BaseButton>();
			return _refresh;
		}
	}
	
	void Awake ()
	{
		_title = transform.Find("Title").GetComponent<NativeTextSprite>();
		_title.text = "daily tasks";
		_refreshText = transform.Find("RefreshText").GetComponent<NativeTextSprite>();
		
		// Fixed text; the confirmation dialog reads ConstantData.refreshTaskNeedGems, so the two
		// can differ after GenerateServerData runs.
		_refreshText.text = "8       are needed to refresh tasks.";
		
		InitItemIcons();
		
		close.delegateUpEvent = () => {
			Hide();
		};
		InitRefresh ();
		
		mask.gameObject.SetActive(false);
		
		// Stays inactive until Show; the rows created above are children and are hidden with it.
		gameObject.SetActive(false);
	}
	
	void InitItemIcons()
	{
        items.Clear();
        //创建3个item
        for(int i = 0; i< DAILYTASK_COUNT; i++)
        {
            // Row i is placed at x = −212 + 212 × i, giving −212, 0 and 212 for the three rows.
            DailyTaskItem task = Instantiate( dailyTaskItemPrefab ).GetComponent<DailyTaskItem>();

            // Parented to the window so the rows move with its show and hide tweens.
            task.transform.parent = transform;
            task.transform.localPosition = new Vector3(-212+212*i,-19,-1);
            items.Add(task);
        }
	}
	
	void InitRefresh ()
	{
		refresh.delegateUpEvent = () => {
			// The all-finished check comes first, so no gem prompt appears when nothing can be
			// refreshed. If the diamond check fails, this handler does nothing more.
			if(NoticeAndActivityData.CheckAllTaskFinished())
			{
				ConfirmWindow.GetInstance().InitialWindow("You have finished all tasks and can't refresh now.", null, null, null);
			}
			else if(CommonUIControler.CheckDiamonds(ConstantData.refreshTaskNeedGems))
			{
				ConfirmWindow.GetInstance().InitialWindow(ConstantData.refreshTaskNeedGems.ToString() + " gems are needed to refresh tasks.", () => 
						{
							RefreshTask();
						}, null, null);
			}
		};
	}
	
	private void RefreshTask ()
	{
        // The callback indexes dailyTaskList by row number, so it needs at least as many tasks as
        // there are rows (three).
        NetworkCenter.RefreshDailyTask(()=>{
            for( int i =0; i<_items.Count;  i++)
            {
                com.lantevan.logon.DailyTask task = NoticeAndActivityData.dailyTaskList[i];
                _items[i].Init(i, task.TaskID ,task.CurrValue, task.TargetValue, task.GotRewards ,task.RewardLevel);
            }
        });
	}
	
	public void Show ()
	{
		BackController.hasWindowOpen = true;
		SoundManager.GetInstance().Play("title_button", 1);
        gameObject.SetActive(true);
        Debug.Log("_items count:  " + NoticeAndActivityData.dailyTaskList.Count );


        // Rows are filled only when the server call returns; until then they keep whatever they
        // showed last.
        NetworkCenter.GetTaskList(() => {
            for (int i = 0; i < _items.Count; i++) {
                com.lantevan.logon.DailyTask task = NoticeAndActivityData.dailyTaskList [i];
                _items [i].Init (i, task.TaskID, task.CurrValue, task.TargetValue, task.GotRewards, task.RewardLevel);
            }
        });
		
		mask.gameObject.SetActive(true);
		
		mask.FadeInAnimation(0.5f, 0, 0.7f);
		
		transform.position = new Vector3(0,-_offsetY+20,-300);
		// iTween calls EndOfShow by name when the tween ends, so the back-button handler is
		// registered only after the panel has arrived.
		iTween.MoveTo(gameObject, 
						iTween.Hash("y",0,
									"easetype",iTween.EaseType.easeOutBack,
									"time", 0.4f,
									"oncomplete","EndOfShow"));

	}

    void EndOfShow()
    {
        BackController.SetBackEvent(Hide);
    }
	
	/// <summary>
	/// The mask is hidden at once while the panel is still sliding; its alpha is reset in
	/// EndOfHide.
	/// </summary>
	public void Hide ()
	{
		
		mask.gameObject.SetActive(false);
		iTween.MoveTo(gameObject, 					
					  iTween.Hash("y",-_offsetY,
						  		  "easetype",iTween.EaseType.easeInBack,
							      "time", 0.4f,
									"oncomplete","EndOfHide"));
	}

	/// <summary>
	/// Called by iTween at the end of the hide tween. Resetting the mask alpha to 0 makes the next
	/// fade-in start from transparent, and clearing hasWindowOpen undoes what Show set.
	/// </summary>
	public void EndOfHide()
	{
		gameObject.SetActive(false);
		mask.ResetAlpha(0);
		BackController.hasWindowOpen = false;
	}
}
