/*
 * Fills one daily task row. It picks an icon from the reward level and passes the task's name and
 * description from GamingStaticData.taskData, along with progress and claim state, to the
 * ItemTarget child. Both children are found by name the first time they are used.
 */
using UnityEngine;

public class DailyTaskItem : MonoBehaviour 
{
	private ItemIcon _icon;
	private ItemTarget _target;

    private ItemIcon icon{
        get{
            if(_icon == null)
                _icon = transform.Find("Icon").GetComponent<ItemIcon>();
            return _icon;
        }
    }
    private ItemTarget target{
        get{
            if(_target == null)
                _target = transform.Find("Target").GetComponent<ItemTarget>();
            return _target;
        }
    }

    public void Init( int index ,short id, int currentNum, int targetNum, bool hasGot,int level )
    {
		// Level is capped at 3, then shifted to a zero-based icon index. A level of 0 or below
		// gives a negative index, which ItemIcon shows as icon0.
		if(level > 3) 
			level = 3;
        icon.SetIcon(level-1);
        target.Init(index,GamingStaticData.taskData[id].taskName,GamingStaticData.taskData[id].des,currentNum,targetNum,hasGot);
    }
}
