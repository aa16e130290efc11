/*
 * Animates a dropped gift and credits it to the player. Init sets the coin amount and the screen
 * target. It then drops the object 30 units with a bounce and chains by iTween oncomplete into a
 * flight to the target. On arrival addAnimation plays, and a box or the coin amount is credited to
 * GameGlobal. When that animation ends, Awake's handler hides it and returns the gift to its
 * factory pool. The object must already be positioned before Init.
 */
using UnityEngine;

public class ZombieGift : MonoBehaviour
{
    public SpriteAnimation addAnimation;
    ZombieGiftType _giftType;
    SpriteAnimation _boxSmoke;
    Vector3 _targetPositionCoin;
    Vector3 _targetPositionBox;

    int _coinsAmount = 0;

    public void Init(ZombieGiftType giftType, int coins = 10)
    {
        // Zero becomes 1, so a gold drop always credits at least one coin.
        if (coins == 0)
        {
            coins = 1;
        }
        _coinsAmount = coins;
        Camera2D c2d = SingletonMonoBehaviour<Camera2D>.instance;
        // Ratio of world units to pixels: orthographicSize 320 with height 640 gives 1, so the
        // target y is 214.
        float scaleOfx = c2d.camera.orthographicSize * 2 / c2d.height;
        float scaleOfy = c2d.camera.orthographicSize * 2 / c2d.width;
        _targetPositionCoin = new Vector3(186, 214 * scaleOfx, -171);
        _targetPositionBox = new Vector3(285, 214 * scaleOfx, -171);
        _giftType = giftType;
        SetPath();
        // iTween calls EndOfItweenOne by name on this object when the move completes, so the
        // method names tie the steps together.
        iTween.MoveTo(gameObject, iTween.Hash("path", _path, "easetype", iTween.EaseType.easeOutBounce, "time", 0.8f, "oncomplete", "EndOfItweenOne"));
    }

    void EndOfItweenOne()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", targetPosition, "easetype", iTween.EaseType.easeInSine, "time", 0.5f, "oncomplete", "EndOfItweenTwo"));
    }

    void EndOfItweenTwo()
    {
        iTween.Stop(gameObject);
        addAnimation.gameObject.SetActive(true);
        addAnimation.Play();
        if (_giftType == ZombieGiftType.box)
        {
            GameGlobal.GiftBoxAdd(1);
        }
        else
        {
            GameGlobal.GiftCoinAdd(_coinsAmount);
        }
    }

    /// <summary>
    /// Two points: the current position and 30 units below it, with the same x and z.
    /// </summary>
    Vector3[] _path = new Vector3[2];
    void SetPath()
    {
        _path[0] = transform.position;
        _path[1] = new Vector3(transform.position.x, transform.position.y - 30, transform.position.z);
    }

    Vector3 targetPosition
    {
        get
        {
            if (_giftType == ZombieGiftType.box)
            {
                return _targetPositionBox;
            }
            else
            {
                return _targetPositionCoin;
            }
        }
    }

    void Awake()
    {
        // Returns the object through the destroy method that matches its gift type.
        addAnimation.delegateSequenceEnd = (obj) =>
        {
            addAnimation.gameObject.SetActive(false);
            if (_giftType == ZombieGiftType.box)
            {
                ZombieFactory.instance.DestroyGiftBox(this.gameObject);
            }
			else
			{
				ZombieFactory.instance.DestroyGiftGold(this.gameObject);
			}
        };
    }
}
