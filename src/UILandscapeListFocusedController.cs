/*
 * Scrolls a UILandscapeList horizontally so that one item always comes to rest at local x = 0, the
 * focus point. Dragging moves the children directly. On release the list focuses at once when an
 * end has passed the focus point or the flick is slow; otherwise it enters Moving and coasts with
 * friction. Focused picks the item nearest 0, sets the rebound distance and a minimum speed toward
 * it, and reports the item's index. OnReboundUpdate then moves the list until that item sits
 * exactly on 0.
 */
using UnityEngine;

[RequireComponent(typeof(UILandscapeList),typeof(TouchableObject))]
public class UILandscapeListFocusedController : BaseMonoBehaviour {
    public event System.Action<int> delegateOnItemFocused;
    public event System.Action<TouchWrapper> delegateOnMoveStart;

    public enum Status {
        Focused,
        Moving,
        Rebound,
        UnderControl,
    }

    private UILandscapeList _list;
    private  float  _movingV;
    private  Status _status;
    
    private  bool   _moved;
    private float _reboundDistance;
    /// <summary>
    /// Below this speed, in units per second, coasting ends; the rebound also always runs at least
    /// this fast.
    /// </summary>
    float minVelocity = 200;

    private void Awake () {

        InitDownEvent();
        InitMoveEvent();
        InitUpEvent();

    }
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

    void InitDownEvent(){
        touchableObject.SetDownEvent(new System.Func <bool>(()=>{
            _movingV = 0;
            _status = Status.UnderControl;
            // Resetting _moved lets delegateOnMoveStart fire once per touch, after the 5-unit
            // threshold.
            _moved = false;
            return false;
        }));
    }
    void InitMoveEvent(){
        touchableObject.SetMoveEvent((wrapper)=>{

            if(!_moved){
                if (Mathf.Abs(wrapper.position.x - (wrapper.downPosition.x))>5){
                    if(delegateOnMoveStart != null){
                        delegateOnMoveStart(wrapper);
                    }
                    _moved = true;
                }
            }

            
            list.MoveChildren(wrapper.deltaPosition.x);
            // Running average of drag deltas: each event halves the old value and adds half the
            // new delta.
            _movingV = (_movingV+wrapper.deltaPosition.x)/2;
        });
    }

    void InitUpEvent(){
        touchableObject.SetUpEvent(()=>{
            // Converts the averaged delta to units per second; an average of 8 becomes 240.
            _movingV *= 30;
            
            // The first item right of 0 means the list was dragged past its start. Speed is set to
            // pull back at 10 times the overshoot, so 30 past gives −300.
            if(distanceOfFirstItemToFocusedPosition >0)
            {
                _movingV = -distanceOfFirstItemToFocusedPosition*10;
                Focused();
            }
            else if(distanceOfLastItemToFocusedPosition<0)
            {
                _movingV = -distanceOfLastItemToFocusedPosition*10;
                Focused();
            }
            else if(Mathf.Abs(_movingV) < minVelocity){
                Focused();
            }
            else{
                _status = Status.Moving;
            }
        });
    }

    /// <summary>
    /// Children sit in local space, so their x positions are distances from the focus point at 0.
    /// </summary>
    private float distanceOfFirstItemToFocusedPosition{
        get{ return container[0].transform.localPosition.x;}
    }
    private float distanceOfLastItemToFocusedPosition{
        get{ return container[container.Count-1].transform.localPosition.x;}
    }

    
    /// <summary>
    /// Example: the nearest item is at x = −50, giving _reboundDistance 50. If _movingV is below
    /// 200 it is raised to 200, so the rebound takes at most 0.25 s; the negative side mirrors
    /// this. A distance of 0 leaves the speed as it is.
    /// </summary>
    void Focused(){
        int index = list.ClosestItemIndexToXInLocal(0);
        GameObject closestItem = list.container[index];
         _reboundDistance = 0 - closestItem.transform.localPosition.x;
        _status = Status.Rebound;

        if(_reboundDistance > 0  && _movingV < minVelocity){
            _movingV = minVelocity;
        }
        else if(_reboundDistance < 0 && _movingV > -minVelocity)
        {
            _movingV = -minVelocity;
        }
        if(delegateOnItemFocused != null){
            delegateOnItemFocused(index);
        }
    }
    /// <summary>
    /// Jumps straight to the item without animation, and does not change status or fire
    /// delegateOnItemFocused.
    /// </summary>
    public void LocateTo(int itemIndex){
        float distance = 0 - container[itemIndex].transform.localPosition.x;
        list.MoveChildren(distance);
    }

    void OnReboundUpdate(){
        
        // A sign flip means this frame's step would pass the target. For example, 3 left at 200
        // per second with 0.02 s gives a step of 4, so the list moves the exact remainder and
        // stops. Nothing left (the item already on the focus point) stops at once.
        if((_reboundDistance-Time.deltaTime*_movingV)*_reboundDistance <= 0){
            list.MoveChildren(_reboundDistance);
            _status = Status.Focused;
        }
        else{
            list.MoveChildren(Time.deltaTime*_movingV);
            // Tracks the distance still to go, so the sign test above can tell when the next step
            // would overshoot.
            _reboundDistance -= Time.deltaTime*_movingV;
        }
    }

    void OnMovingUpdate(){

     
        // Friction of 200 units per second squared, always opposing the current direction.
        float acc = -200*Mathf.Sign(_movingV);

        list.MoveChildren(_movingV*Time.deltaTime);
        _movingV += acc*Time.deltaTime;
        // Coasting ends when speed falls below minVelocity or either end passes the focus point,
        // and Focused then starts the rebound. A flick at 400 drops below 200 after just over one
        // second.
        if(Mathf.Abs(_movingV) < minVelocity || (container[0].transform.localPosition.x >0 || container[container.Count-1].transform.localPosition.x < 0)){
            Focused();
        }
        
    }
    /// <summary>
    /// Focused and UnderControl do nothing per frame; dragging moves the list from the move
    /// handler.
    /// </summary>
    private void Update(){
        switch(_status){
            case Status.Moving:
            OnMovingUpdate();
            break;

            case Status.Rebound:
            OnReboundUpdate();
            break;
        }
    }

}
