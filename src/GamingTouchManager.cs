/*
 * Turns touch input into the hero's aiming and firing. A touch that begins inside a band of world
 * y claims the fire finger, turns the hero's body toward it and fires the gun. On later frames
 * that finger is followed to re-aim and to pick a fire animation by angle. When it lifts and no
 * other finger takes over, the gun stops and the matching idle animation plays. _hasFire and
 * _fingerId carry the claimed finger from frame to frame, and the latest aim point sits in a
 * static field read through GetPoint.
 */
using UnityEngine;

public class GamingTouchManager : BaseMonoBehaviour
{
	public Hero hero;//玩家与主角定义
    private SpriteAnimation _heroMove;
    /// <summary>
    /// Static, so every instance shares it. While no finger is claimed it is rewritten for each
    /// scanned touch, so it can hold a point outside the firing band.
    /// </summary>
    private static Vector2 _touchPoint;//用做射击参考点和屏幕点
    private int _touchCount;
    private Touch _currTouch;
    private int _fingerId;
    private Vector2 _downPosition;
    private bool _hasFire;//射击状态
    
    //初始化
	void Awake ()
    {
	    _hasFire = false;

        _heroMove = hero.body.GetComponent<SpriteAnimation>();
        _heroMove.Play("idle3");
	}

    private void DownEvent(Vector2 p) //射击Down
    {
        _touchPoint = SingletonMonoBehaviour<Camera2D>.instance.camera.ScreenToWorldPoint(new Vector3(p.x, p.y));
        var pos = hero.bodyWrapper.transform.position;
        hero.bodyWrapper.transform.up = _touchPoint - new Vector2(pos.x, pos.y);
        hero.currentGun.Fire();
    }

    private void MoveEvent(Vector2 p) //射击移动
    {
        _touchPoint = SingletonMonoBehaviour<Camera2D>.instance.camera.ScreenToWorldPoint(new Vector3(p.x, p.y));

        var pos = hero.bodyWrapper.transform.position;
        hero.bodyWrapper.transform.up = _touchPoint - new Vector2(pos.x, pos.y);
        var dir = hero.bodyWrapper.transform.up;
        var angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        // Atan2 gives -180..180 degrees from +x, split into 36° bands: below 36 is fire1, 36–72
        // fire2, 72–108 fire3 (aiming straight up, 90°, lands here), 108–144 fire4, and the rest
        // fire5. Any negative angle falls into fire1. Play runs only on a change, so a running
        // sequence isn't restarted each frame.
        if (angle < 36f)//人控移动动画
        {
            if (_heroMove.currentSequenceName != "fire1")
                _heroMove.Play("fire1");
        }
        else if (angle < 36f + 36f)
        {
            if (_heroMove.currentSequenceName != "fire2")
                _heroMove.Play("fire2");
        }
        else if (angle < 36f + 72f)
        {
            if (_heroMove.currentSequenceName != "fire3")
                _heroMove.Play("fire3");
        }
        else if (angle < 36f + 108f)
        {
            if (_heroMove.currentSequenceName != "fire4")
                _heroMove.Play("fire4");
        }
        else
        {
            if (_heroMove.currentSequenceName != "fire5")
                _heroMove.Play("fire5");
        }
    }

    private void UpEvent()//射击停止
    {
        // This also runs every frame with no touches. The idle switch acts only when a fire
        // sequence is current, so those repeat calls leave the idle pose alone.
        _fingerId = -1;
        hero.currentGun.StopFire();

        if (_heroMove.currentSequenceName == "fire1")
            _heroMove.Play("idle1");
        else if (_heroMove.currentSequenceName == "fire3")
            _heroMove.Play("idle3");
        else if (_heroMove.currentSequenceName == "fire2")
            _heroMove.Play("idle2");
        else if (_heroMove.currentSequenceName == "fire4")
            _heroMove.Play("idle4");
        else if (_heroMove.currentSequenceName == "fire5")
            _heroMove.Play("idle5");
    }

    public static Vector2 GetPoint() //获取鼠标点
    {
        return _touchPoint;
    }


    private void HandleTouchEvent() //射击点击开关
    {

        if (!_hasFire)
        {
            foreach (var t in Input.touches)
            {
                _touchPoint = SingletonMonoBehaviour<Camera2D>.instance.camera.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y));
                // Only a touch that began this frame, with world y strictly between -140 and 180,
                // starts firing; break claims at most one finger.
                if (_touchPoint.y > -140 && _touchPoint.y < 180 && t.phase == TouchPhase.Began)
                {
                    Debug.Log("Down:" + t.fingerId);
                    _hasFire = true;
                    _fingerId = t.fingerId;
                    DownEvent(t.position);
                    break;
                }
            }
        }
        else
        {
            // Firing is assumed over until the claimed finger is found; _currTouch keeps its state
            // for this frame.
            _hasFire = false;
            foreach (var t in Input.touches)
            {
                if (t.fingerId == _fingerId)
                {
                    _hasFire = true;
                    _currTouch = t;
                }
            }

            if (!_hasFire)//不开枪删除
            {
                UpEvent();
                return;
            }


            switch (_currTouch.phase)
            {
                case TouchPhase.Began:
                    break;

                case TouchPhase.Moved:
                case TouchPhase.Stationary:
                	MoveEvent(_currTouch.position);
                    break;

                case TouchPhase.Ended:
                case TouchPhase.Canceled:

                    // Other touches remain, so firing passes to another finger. _hasFire stays
                    // true, the gun keeps shooting, and the next frame follows the new id.
                    if (Input.touches.Length > 1)
                    {
                        GetAnotherTouch();
                    }
                    else
                    {
                        _hasFire = false;
                    }

                    break;

                default:
                    _hasFire = false;
                    UpEvent();
                    break;
            }

            if (!_hasFire)
            {
                UpEvent();
            }
        }

        if (Input.touchCount <= 0)
        {
            _hasFire = false;
            UpEvent();
        }
    }

    private void GetAnotherTouch()//射击点恢复刷新
    {
        foreach (var t in Input.touches)
        {
            if (t.fingerId != _fingerId)
            {
                _fingerId = t.fingerId;
                break;
            }
        }
    }

	void Update () //更新射击点状态
    {
	    // Touch handling runs only while zombies are being created, time is not frozen and the
	    // game is not over. This method does not stop a gun that was firing when these turn false.
	    if (ZombieSystemManager.instance.isZombieCreateing&& Time.timeScale != 0 && !GameFlag.isGameOver)
	    {
	        HandleTouchEvent();
	    }
	}
}
