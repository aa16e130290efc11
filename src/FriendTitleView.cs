/*
 * When a helper title is set, shows its image and slides the friend board in by 200 units, holds
 * it for 3 s, then slides it back; with no title, the view deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class FriendTitleView : MonoBehaviour
{
	public ImageSwitch titleImage;
	public GameObject friendBoard;
	
    void Start()
    {
		if (GameGlobal.helpTitle != TitleType.None)
		{
			titleImage.SetImage((int)(GameGlobal.helpTitle));
			StartCoroutine("StartAnimation");	
		}
		else
		{
			gameObject.SetActive(false);   
		}
		
        
	}
	
	IEnumerator StartAnimation()
	{
		friendBoard.transform.localPosition = new Vector3(-530, 128, -2);
		iTween.MoveBy(friendBoard, iTween.Hash("x", 200, "easetype", iTween.EaseType.easeOutCubic, "time", 1));
		yield return new WaitForSeconds(3f);
		
		iTween.MoveBy(friendBoard, iTween.Hash("x", -200, "easetype", iTween.EaseType.easeOutCubic, "time", 1));
	}
	
  
}
