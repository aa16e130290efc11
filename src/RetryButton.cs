/*
 * After confirmation, opens the power window if war points are below the task cost times the
 * percentage, rounded up; otherwise starts a new battle.
 */
using UnityEngine;

public class RetryButton : BaseMonoBehaviour
{
	void Awake ()
	{
		this.touchableObject.SetClickEvent (()=> {
			ConfirmWindow.GetInstance().InitialWindow("You will lose War Points. Are you sure?", ()=>{
				if(UserInformation.warPoint < Mathf.CeilToInt(GameGlobal.selectedTask.costWP * NoticeAndActivityData.wpCostPercent))
				{
					AddPowerWindow.GetInstance().Show();
				}
				else
				{
					TutorialsControler.SetSmallStep(0);
					GameGlobal.BeginNewBattle();
				}
			});
		});
	}
}
