/*
 * Drives horizontal drag scrolling of a UILandscapeList with stretchy edges, inertia and optional
 * snapping. Touch down stops any motion. Move events drag the children directly, damped once an
 * end is overshot. On release the list either tweens back from an overshoot, enters BackMove
 * toward an edge, or enters AutoMove with the averaged drag speed. Update runs the per-frame step
 * for the current status. AutoMove slows by speedAcc per second until it stops at an edge or, when
 * needFix is set, snaps the nearest item to the first slot.
 */
using UnityEngine;
[RequireComponent(typeof(UILandscapeList))]
public class UILandscapeListDefalutController : BaseMonoBehaviour {

    /// <summary>
    /// Deceleration in units per second squared that OnAutoMove applies.
    /// </summary>
    public int speedAcc  = 500;

    /// <summary>
    /// Smoothed per-event drag delta while the finger is down; on release it is scaled into units
    /// per second.
    /// </summary>
    private float _movingV;
    private  bool _moved;


    private Status _status;

    private enum Status {
        Stop,
		UnderControl,
        AutoMove,
        BackMove,
        FixedMove
    }

    public event System.Action<TouchWrapper> delegateOnMoveStart;
    public bool needFix = true;
    private void Awake () {
        InitDownEvent();
        InitMoveEvent();
        InitUpEvent();

    }
    private UILandscapeList _list;
    public UILandscapeList list {
        get {
            if(_list == null){
                _list = GetComponent<UILandscapeList>();
            }
            return _list;
        }
    
    }

    public UIContainer container{
        get{return list.container;}
    }

	private void InitDownEvent()
	{
		// Any touch down halts automatic motion at once, because Update does nothing in Stop.
		touchableObject.SetDownEvent(new System.Func <bool>(()=>{ 
            _movingV = 0;
            _status = Status.Stop;
            return false;
        }));     
	}
    private void InitMoveEvent()
    {
        touchableObject.SetMoveEvent(new System.Action<TouchWrapper>((wrapper)=>{
            if(_status == Status.Stop){
                // Status becomes UnderControl only after the finger moves more than 5 units
                // horizontally. Down is the only place that resets it to Stop during a touch, so
                // delegateOnMoveStart fires at most once per touch.
                if (Mathf.Abs(wrapper.position.x - (wrapper.downPosition.x))>5){
                    _status = Status.UnderControl;
                    if(delegateOnMoveStart != null){
                        delegateOnMoveStart(wrapper);
                    }
                }
            }

            // Running average: each event halves the old value and adds half the new delta. For
            // example, starting at 0, deltas of 10 and 10 give 5 and then 7.5.
            _movingV = (_movingV+wrapper.deltaPosition.x)/2;
   
            // Inside the bounds the list follows the finger 1:1. Past an end the move is divided
            // by 2 + overshoot/20, so with the first item 40 past its bound a drag of 8 moves only
            // 2.
            if (list.LengthOfFirstItemExceedBounds<=0 && list.LengthOfLastItemExceedBounds >=0)
            {
                list.MoveChildren(wrapper.deltaPosition.x);
            }
            else
            {
                if (list.LengthOfFirstItemExceedBounds>0)
                {
                    list.MoveChildren(wrapper.deltaPosition.x/(2+Mathf.Abs(list.LengthOfFirstItemExceedBounds)/20));
                }
                if (list.LengthOfLastItemExceedBounds<0)
                {
                    list.MoveChildren(wrapper.deltaPosition.x/(2+Mathf.Abs(list.LengthOfLastItemExceedBounds)/20));
                } 
            }
        }));
        
    }

    private void InitUpEvent(){
        touchableObject.SetUpEvent(new System.Action(()=>{ 
			if(list.LengthOfFirstItemExceedBounds>0)
        	{
				_status = Status.Stop;
				list.MoveChildrenByItween(-list.LengthOfFirstItemExceedBounds, 0.3f );
			}
			else if(list.LengthOfLastItemExceedBounds<0 && container.GetComponent<Rectangle>().Size.x < list.ItemSize*list.container.Count)  // list容纳不下list自身
        	{
				_status = Status.Stop;
				list.MoveChildrenByItween(-list.LengthOfLastItemExceedBounds, 0.3f );
        	}
			else
			{
				float exceed = list.LengthOfFirstItemExceedBounds;
				if(!list.isContentFillViewPort)
				{
					// exceed is at most zero here, so speed is 2.5 times the gap toward the start.
					// For example, a gap of 40 gives 100 per second.
					_movingV = -exceed * 5 / 2;
					_status = Status.BackMove;
				}
				else if((exceed = list.LengthOfLastItemExceedBounds)<0)
				{
					_movingV = -exceed * 5 / 2;
                   	_status = Status.BackMove;
				}
				else
				{
                    // Turns the averaged per-event delta into a speed in units per second; an
                    // average of 8 becomes 200.
                    _movingV *= 25;
                    _status = Status.AutoMove;
				}
			}
			

        }));
    }

    /// <summary>
    /// Moves at _movingV each frame until the chosen edge reaches its bound, then tweens the
    /// remaining gap over 0.3 s and stops. Negative speed, or content that does not fill the
    /// viewport, targets the first item; positive speed targets the last.
    /// </summary>
    private void OnBackMove()
    {
        if(_movingV < 0 || !list.isContentFillViewPort)
        {
            float deltaX = list.LengthOfFirstItemExceedBounds;
            if(deltaX<=0)
            {
                list.MoveChildrenByItween(-deltaX, 0.3f );
                _status = Status.Stop;
                return ;
            }
        }
        else if(_movingV > 0)
        {
            float deltaX = list.LengthOfLastItemExceedBounds;
            if(deltaX >= 0)
            {
                list.MoveChildrenByItween(-deltaX, 0.3f );
                _status = Status.Stop;
                return ;
            }
        }

        if (_status != Status.Stop) {
            list.MoveChildren (_movingV * Time.deltaTime);
        }

    }

    private void OnAutoMove(){
        // Speed removed this frame; with speedAcc 500 and a 0.02 s frame that is 10.
        float acc = Time.deltaTime*speedAcc;
        list.MoveChildren(_movingV*Time.deltaTime);
        if (_movingV>0)
        {
            _movingV -= acc;
            // Clamped at zero so friction can never reverse the direction.
            _movingV = _movingV<0?0:_movingV;
        }
        else if (_movingV<0)
        {
            _movingV+=acc;
            _movingV = _movingV>0?0:_movingV;
        }

		// Runs only when there are items. Hitting or passing either end snaps the list back by the
		// overshoot and stops it.
		if(container.Count > 0)
		{
	        float exceedLeft = list.LengthOfFirstItemExceedBounds;
	        float exceedRight = list.LengthOfLastItemExceedBounds;
	        if (exceedLeft>=0 || !list.isContentFillViewPort)
	        {
	            list.MoveChildren(-exceedLeft);
	            _status = Status.Stop;
	        }
	        else if (exceedRight <0)
	        {
	            list.MoveChildren(-exceedRight);
	            _status = Status.Stop;
	        }   
		}

        if (_movingV == 0)
        {
            _status = Status.Stop;
        }
        // With needFix set, the list snaps once speed is 50 or less. This also runs after an edge
        // stop above, so a list stopped at an edge is still aligned to an item.
        if (needFix && Mathf.Abs(_movingV) <= 50 ) {
            _status = Status.Stop;
            OnFixMove();
        }
    }

    private void OnFixMove(){
        // Target is the viewport's left edge plus half an item, which is the centre of the first
        // slot. The nearest item is tweened there over 0.5 s; the distance is measured in world
        // positions.
        float viewPortX = Position.x - rectangle.LossyBounds.width/2 + (list.ItemSize)/2;
        GameObject closestItem = list.ClosestItemToXInLocal(viewPortX);
        float distance = viewPortX - (closestItem.transform.position.x);
        list.MoveChildrenByItween(distance , 0.5f);
    }
    /// <summary>
    /// Stop and UnderControl do nothing per frame; while dragging, motion comes only from the move
    /// handler.
    /// </summary>
    private void Update(){
        switch (_status)
        {
            case Status.AutoMove:
                    OnAutoMove();
                break;
            case Status.BackMove:
                    OnBackMove();
                break;
         case Status.FixedMove:
                    OnFixMove();
                break;
        }
    }
}
