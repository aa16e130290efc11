/*
 * Shows one task's title, description and progress, and handles claiming its reward. Init stores
 * the row index and wires the reward button to request the reward for the task at that index in
 * dailyTaskList. On success it adds the rewards, marks the task as claimed, swaps the button for
 * the claimed tag and opens the reward window. SetProgressNum decides which of the progress text,
 * the reward button or the claimed tag is visible.
 */
using UnityEngine;

public class ItemTarget : MonoBehaviour 
{
	public GameObject gotTag;
    private NativeTextSprite _describe;
    private NativeTextSprite _title;
    private NativeTextSprite _progressNum;
    private BaseButton _reward;

    private NativeTextSprite describe{
        get{
            if( _describe == null)
                _describe = transform.Find("Describe").GetComponent<NativeTextSprite>();
            return _describe;
        }
    }
    private NativeTextSprite title{
        get{
            if( _title == null)
                _title = transform.Find("Title").GetComponent<NativeTextSprite>();
            return _title;
        }
    }
    private NativeTextSprite progressNum{
        get{
            if( _progressNum == null)
                _progressNum = transform.Find("Num").GetComponent<NativeTextSprite>();
            return _progressNum;
        }
    }
    private BaseButton reward{
        get{
            if( _reward == null)
                _reward = transform.Find("Reward").GetComponent<BaseButton>();
            return _reward;
        }
    }

    /// <summary>
    /// Holds the row index, not a task id. The reward handler looks up the task id in dailyTaskList
    /// at click time, so it follows the list after a refresh.
    /// </summary>
    int _taskIndex =0;
    public void Init(int index, string titleString, string describe,int currentNum, int targetNum, bool hasGot){
        SetTitle(titleString);
        _taskIndex = index;
		Debug.Log("taskId+++++++: " + _taskIndex);
        SetDescribe(describe);
        SetProgressNum(currentNum,targetNum, hasGot);
        // Assigned with =, so each Init replaces the previous handler instead of adding another
        // one.
        reward.delegateUpEvent = () => {
            NetworkCenter.RequestGetTaskReward(NoticeAndActivityData.dailyTaskList[_taskIndex].TaskID,
				(com.lantevan.shop.ResponseGetReward obj) => {
					ShopData.AddRewards(obj.Commodity,obj.Commodity.GunUid);
				    NoticeAndActivityData.dailyTaskList[_taskIndex].GotRewards = true;
				    gotTag.SetActive(true);
				    reward.gameObject.SetActive(false);
				    RewardWindowView.GetInstance().ShowReward(obj.Commodity, ()=>GunDialogManager.needRefresh=true);			
			});
        };

    }

    public void SetDescribe(string describeString)
    {
        describe.text = describeString;
        AnimationForCoroutine.GetPlusString(describe,250);
    }

    public void SetTitle(string titleString)
    {
		// Titles of 15 or more characters get an x scale of 0.45 instead of 0.6, so long names are
		// drawn narrower.
		if(titleString.Length >= 15)
		{
			title.transform.localScale = new Vector3(0.45f,0.8f,1);
		}
		else
		{
			title.transform.localScale = new Vector3(0.6f,0.8f,1);
		}
        title.text = titleString;
    }

    /// <summary>
    /// Three states. Below target, only the progress count shows: 2 of 3 displays "2/3". At or
    /// above target and not yet claimed, only the reward button shows. At or above target and
    /// claimed, only the claimed tag shows.
    /// </summary>
    public void SetProgressNum(int currentNum, int targetNum, bool hasGot)
    {
        progressNum.text = currentNum+"/"+targetNum;
        if(currentNum < targetNum)
        {
            gotTag.SetActive(false);
            reward.gameObject.SetActive(false);
            progressNum.gameObject.SetActive(true);
        }
        else
        {
            if(!hasGot)
            {
                gotTag.SetActive(false);
                reward.gameObject.SetActive(true);
            }
            else
            {
                gotTag.SetActive(true);
                reward.gameObject.SetActive(false);
            }

            progressNum.gameObject.SetActive(false);
        }
    }

}
