/*
 * Drags a target object by touch along the enabled axes inside set bounds. When isFixed, it snaps
 * the target on release to one of seven chapter pages 603 units apart. The down handler stops any
 * running iTween so the drag takes over, and the move handler applies each delta. The up handler
 * picks the chapter from the swipe length, updates MissionUIManager.currentChapter and tweens
 * there. The target comes from Initial or the inspector, and SetBounds supplies the limits.
 */
using UnityEngine;
[RequireComponent(typeof(TouchableObject))]
public class SlideList : MonoBehaviour {
	
	public NativeTextSprite cityName;
	
	public GameObject target;
	public bool directionX;
	public bool directionY = true;
	public bool isFixed = true;
	
	public Vector2 _min ;
	public Vector2 _max ;
	
	TouchableObject _touchobj;
	
	int pageWidth = 603;
	float _distance;
	
	// Use this for initialization
	void Awake() {
		_touchobj = this.GetComponent<TouchableObject>();
		
		_touchobj.SetDownEvent(delegate(TouchWrapper wrapper) {
			if(target.GetComponent<iTween>()!=null) {
				Destroy(target.GetComponent<iTween>());
			}
		});
		
		_touchobj.SetMoveEvent(delegate(TouchWrapper wrapper) {
			if(directionX) {
				target.transform.position += new Vector3(wrapper.deltaPosition.x, 0 , 0);
				// A step that would leave the bounds is undone whole rather than clamped: with
				// _max.x 0 and x at -5, a delta of +10 is dropped and the target stays at -5.
				if(target.transform.position.x > _max.x || target.transform.position.x < _min.x) {
					target.transform.position -= new Vector3(wrapper.deltaPosition.x, 0 , 0);
				}
			}
			
			if(directionY) {
				target.transform.position += new Vector3(0, wrapper.deltaPosition.y, 0);
				if(target.transform.position.y > _max.y || target.transform.position.y < _min.y) {
					target.transform.position -= new Vector3(0, wrapper.deltaPosition.y, 0);
				}
			}
		});
		
		_touchobj.SetUpEvent(delegate(TouchWrapper wrapper) {
			Vector2 swipe = wrapper.position - wrapper.downPosition;
			Vector2 flingVelocity = wrapper.deltaPosition / Time.deltaTime / 5;
			if(!directionX) {
				flingVelocity.x = 0;
			}
			if(!directionY) {
				flingVelocity.y = 0;
			}
			Vector2 nextPosition = new Vector2(target.transform.position.x, target.transform.position.y) + flingVelocity * 2;
			if(isFixed) {
				// A swipe over 70 units right goes back a chapter and one over 70 left goes
				// forward, within chapters 0 to 6; shorter swipes return to the current page.
				if(swipe.x > 70 && MissionUIManager.currentChapter > 0) {
					nextPosition = new Vector2(-1 * MissionUIManager.currentChapter * pageWidth + pageWidth, 0);
					MissionUIManager.currentChapter --;
				} else if(swipe.x < -70 && MissionUIManager.currentChapter < 6){
					nextPosition = new Vector2(-1 * MissionUIManager.currentChapter * pageWidth - pageWidth, 0);
					MissionUIManager.currentChapter ++;
				}
				
				// Page n sits at x = -603 * n, so chapter 2 tweens to x -1206, keeping the
				// target's z.
				iTween.MoveTo(target, iTween.Hash("time", 0.5f , "position", new Vector3(-1* pageWidth * MissionUIManager.currentChapter ,0, target.transform.position.z) , "easetype" ,iTween.EaseType.easeOutCubic));
			}
			cityName.text = MissionData.GetCityName(MissionUIManager.currentChapter);
		});
	}
	
	public void Initial(GameObject o) {
		this.target = o;
		cityName.text = MissionData.GetCityName(MissionUIManager.currentChapter);
		iTween.MoveTo(target, iTween.Hash("time", 0.5f , "position", new Vector3(-1* pageWidth * MissionUIManager.currentChapter ,0, target.transform.position.z) , "easetype" ,iTween.EaseType.easeOutCubic));
	}
	
	public void SetBounds(Vector2 min, Vector2 max) {
		_min = min;
		_max = max;
	}
	
	
	// Update is called once per frame
	void Update () {
	}
}
