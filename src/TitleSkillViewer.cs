/*
 * Sets the title skill button's icons and cooldown from the help title. Its Start runs after
 * SkillView's Awake, so the cooldown it writes replaces the value set there.
 */
using UnityEngine;

public class TitleSkillViewer : MonoBehaviour
{
    private SkillView _skill;

    public TextureRegion[] icons = new TextureRegion[4];

    public Sprite greyImage;
    public Sprite image;

    void Awake()
    {
        _skill = GetComponent<SkillView>();
    }

    void Start()
    {
        // Runs in Start so SkillView has finished its Awake.
        SetImage(GameGlobal.helpTitle);
    }

    void SetImage( TitleType type)
    {
        if (type == TitleType.None)
        {
            // With no help title, the icons and cooldown are left unchanged.
            return;
        }
        // The title type's int value is the icon index in a four-slot array.
        greyImage.SetImageRegion(icons[(int)type]);
        image.SetImageRegion(icons[(int)type]);

        switch (type)
        {
            case TitleType.Soldier:
                // Column 2 of each title row holds that title's cooldown.
                _skill.coolingTime = ConstantData.titleInitiativeData[0, 2];
                break;

            case TitleType.Mechanic:
                _skill.coolingTime = ConstantData.titleInitiativeData[1, 2];
                break;

            case TitleType.Researcher:
                _skill.coolingTime = ConstantData.titleInitiativeData[2, 2];
                break;

            case TitleType.Doctor:
                _skill.coolingTime = ConstantData.titleInitiativeData[3, 2];
                break;
        }
    }
}
