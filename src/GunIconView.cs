/*
 * Shows one weapon slot in the in-game weapon bar. Tapping the slot makes it the globally selected
 * category, moves the shared selection bar under it and tells the game UI to switch guns. SetGun
 * picks the icon for the owned gun's level, or locks and disables the slot when no gun is given.
 * Each frame it enlarges the icon of the selected category and redraws the energy bar from the
 * gun's energy against its clip size.
 */
using UnityEngine;

[RequireComponent(typeof(TouchableObject))]
public class GunIconView : BaseMonoBehaviour
{
    /// <summary>
    /// Compared with the global selected category in Update and cast to int to look up the gun's
    /// level.
    /// </summary>
    public GunCategory index;

    public Hero hero;

    // resource
    public Sprite gunImage;

    public Sprite energyBar;
    public Sprite selectedBar;
    public GameObject energyWarning;
    public GameObject lockIcon;

    private Gun _gun;

    private float _energy;

    private TouchableObject _touchobj;

    void Awake()
    {
        _touchobj = GetComponent<TouchableObject>();
        // The down handler does nothing; the click handler below does the switching.
        _touchobj.SetDownEvent(() =>
        {
            return;
        });
        _touchobj.SetClickEvent((w) =>
        {
            GameGlobal.currentGunCategory = index;
            // Puts the shared selection bar 10 units below this icon and 3 units higher on z.
            selectedBar.Position = transform.position - new Vector3(0, 10, -3);
            GamingUIControler.ChangeGun(index);
        });
    }

    void Start()
    {
    }

    public void SetGun(Gun gun)
    {
        _gun = gun;

        if (_gun != null)
        {
            // Level 0 uses the first icon, like level 1; otherwise level 3 uses texture 2.
            var level = GameGlobal.GetGunLevel((int)index);
            if (level == 0)
            {
                gunImage.SetImageRegion(_gun.gunIconTexture[0]);
            }
            else
            {
                gunImage.SetImageRegion(_gun.gunIconTexture[level - 1]);
            }

            lockIcon.SetActive(false);
        }
        else
        {
            // Disabling the component stops Update, so a locked slot never reads a gun's energy.
            enabled = false;

            lockIcon.SetActive(true);
            _touchobj.isTouchAble = false;
            energyBar.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (GameGlobal.currentGunCategory == index)
        {
            gunImage.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        }
        else
        {
            gunImage.transform.localScale = new Vector3(0.4f, 0.4f, 1);
        }

        if (_gun != null)
        {
            _energy = _gun.energy;
            // The bar's width is the filled fraction: 30 energy of a 60 clip shows half.
            energyBar.meshWrapper.Part = new Rect(0, 0, _energy/_gun.clipSize, 1);
            if (_energy < _gun.ammoCost)
            {
                // The warning sound plays only when the warning turns on, not on every frame below
                // the cost.
                if (!energyWarning.activeSelf)
                {
                    energyWarning.SetActive(true);
                    SoundManager.GetInstance().Play("sound_tips", 1.0f);
                }
            }
            else
            {
                energyWarning.SetActive(false);
            }
        }
    }
}
