using UnityEngine;

/// <summary>
/// Runs one skill button's cooldown. Awake loads the cooldown for indexes 1 to 3, locks the button,
/// resets the fill and hides the skill behind a lock icon if the player's level is too low. Start
/// lowers the cooldown for Mechanic titles. Update fills the bar over coolingTime seconds and then
/// enables the button. ResetSkill starts a new cooldown, and a revive ends it.
/// </summary>
public class SkillView : MonoBehaviour
{
    
    public GameObject bodyUI;
    public Sprite energy;
    public GameObject energyLine;
    public TouchableObject lockIcon;

    public float coolingTime;

    /// <summary>
    /// Starts at 1; the tables are read at index - 1.
    /// </summary>
    public int index;

    private TouchableObject _touchable;

    private float _percent;
    private bool _isFull;

    private bool _unLock = true;

    void Awake()
    {
        //Reset Cooling Time
        if (index <= 3)
        {
            // Index 4 keeps the inspector value; Start's comment names it the life saving device.
            coolingTime = ConstantData.skillCoolingTime[index - 1];
        }

        _touchable = GetComponent<TouchableObject>();
        _touchable.isTouchAble = false;

        //Down Event
        lockIcon.SetDownEvent(() =>
        {
            return true;
        });

        //Click Event
        lockIcon.SetClickEvent(() =>
        {
           
            return;
        });

        //Reset
        ResetSkill();
        // Also zeroed by ResetSkill.
        _percent = 0;

        // Set Unlock
        SetLockState();

        // Removed in OnDestroy so a destroyed button gets no revive call.
        GamingUIControler.delegateAfterRevive += EnableCD;
    }

    void EnableCD()
    {
        // Update sees 1 on its next frame and makes the skill ready at once.
        _percent = 1;
    }

    void SetLockState()
    {
        if (UserInformation.level < ConstantData.skillUnlockLevel[index - 1])
        {
            // A locked skill never fills in Update, and its button stays untouchable.
            _unLock = false;
            lockIcon.gameObject.SetActive(true);
        }
    }

    void Start()
    {
        //Mechanic's title will reduce the cooling time.
        if (index != 4)//not include life saving device
        {
            if (GameGlobal.usingTitle == TitleType.Mechanic)
            {
                // Base reduction plus a per-level step: at title level 3 it is base + 2 × step.
                coolingTime -= ConstantData.titlePassiveData[1, 0]
                    + ConstantData.titlePassiveData[1, 1] * (GameGlobal.usingTitleLevel - 1);
            }

            // The used title and the help title stack when both are Mechanic.
            if (GameGlobal.helpTitle == TitleType.Mechanic)
            {
                coolingTime -= ConstantData.titlePassiveData[1, 0]
                    + ConstantData.titlePassiveData[1, 1] * (GameGlobal.helpTitleLevel - 1);
            }
        }

        energyLine.SetActive(_unLock);
    }

    void Update()
    {
        if (_unLock && !_isFull)
        {
            // With a 10 second cooldown the bar fills by 0.1 per second.
            _percent += Time.deltaTime / coolingTime;
            energy.meshWrapper.Part = new Rect(0, 0, 1, _percent);
            // The line moves from -31 when empty to 30 when full; at half it is at -0.5.
            Utils.SetLocalPosition(energyLine, new Vector2(0, -31 + 61 * _percent));//top(30)   bottom(-31)
            if (_percent >= 1)
            {
                // Once full, the skill is touchable and filling stops until ResetSkill.
                _percent = 0;
                _isFull = true;
                _touchable.isTouchAble = true;
                energyLine.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        GamingUIControler.delegateAfterRevive -= EnableCD;
    }

    public void ResetSkill()
    {
        energyLine.SetActive(true);
        _touchable.isTouchAble = false;
        _percent = 0;
        energy.meshWrapper.Part = new Rect(0, 0, 1, 0);
        // Puts the line at -40, below the -31 start of the fill track.
        Utils.SetLocalPosition(energyLine, new Vector2(0, -40));
        _isFull = false;
    }
}
