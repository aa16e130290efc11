/*
 * One title card. It shows a title's art, name, passive skill text, experience bar and level,
 * flips between its front and skill side on tap, and equips the title on request. TitleManager
 * calls initialData to fill the card and sets delegateOnEquip, so the other cards clear their
 * equipped tag before this one sets its own.
 */
using System;
using UnityEngine;

public class TitleItem : MonoBehaviour
{
    //UI
    public GameObject lockUI;
    public GameObject unLockUI;
    public GameObject mainUI;

    public TouchableObject touchPlace;
    public GameObject skillWrapper;

    public Sprite image;
    public NativeTextSprite titleName;
    public NativeTextSprite levelValue;
    public NativeTextSprite barValue;
    public NativeTextSprite skillPassive;
    public NativeTextSprite condition;

    public GameObject equipedTag;
    public TouchableObject equipButton;

    public Sprite proBar;

    //Other
    private CardState _state;

    //Data

    public Action delegateOnEquip;

    private TitleObject titleData;

    //初始化数据
    void Awake()
    {
        _state = CardState.Positive;

        // Taps whose finger moved more than 5 units horizontally since the press are ignored, so a
        // horizontal drag does not flip the card.
        touchPlace.SetClickEvent((TouchWrapper w) =>
        {
            if (Mathf.Abs(w.position.x - w.downPosition.x) > 5)
                return;
            ChangeState();
        });

        // The order matters. delegateOnEquip first clears every card's tag, then this card marks
        // itself, and only then is the server told. Swapping the first two steps would leave no
        // card tagged.
        equipButton.SetClickEvent(() =>
       {
           SoundManager.GetInstance().Play("title_equip");
           UserInformation.currentTitle = UserInformation.titleList[(int)titleData.titleType];
           if (delegateOnEquip != null)
               delegateOnEquip();
           SetEquipState(true);
           NetworkCenter.EquipeTitle((int)titleData.titleType);
       });
    }

    /// <summary>
    /// The state flips at once, but the sides swap inside the animation callback. Negative shows
    /// the skill side and Positive shows the main side.
    /// </summary>
    void ChangeState()
    {
        if (_state == CardState.Negative)
        {
            _state = CardState.Positive;
            StartCoroutine(AnimationForCoroutine.CardChangeAnination(gameObject, () =>
            {
                skillWrapper.SetActive(false);
                mainUI.SetActive(true);
            }));
        }
        else
        {
            _state = CardState.Negative;
            StartCoroutine(AnimationForCoroutine.CardChangeAnination(gameObject, () =>
            {
                skillWrapper.SetActive(true);
                mainUI.SetActive(false);
            }));
        }
    }

    public void initialData(TitleObject data, com.lantevan.userinfo.Title title)
    {
        titleData = data;
        ShowContent(title);
    }

    /// <summary>
    /// This does nothing until initialData has set titleData. Equipping also records the title type
    /// in GameGlobal.usingTitle.
    /// </summary>
    public void SetEquipState(bool equiped)
    {
        if (titleData != null)
        {
            equipedTag.SetActive(equiped);
            equipButton.gameObject.SetActive(!equiped);
            if (equiped)
                GameGlobal.usingTitle = titleData.titleType;
        }
    }

    void ShowContent(com.lantevan.userinfo.Title title)
    {
        image.SetImageRegion(titleData.Image);

        titleName.text = titleData.titleType.ToString();

        // The skill text comes from the first column of the description table, indexed by the
        // title's Id.
        skillPassive.text = ConstantData.titleSkillDes[title.Id, 0];
        AnimationForCoroutine.GetPlusString(skillPassive, 205);

        condition.text = "Obtain new titles by completing missions or making purchases.";
        AnimationForCoroutine.GetPlusString(condition, 240);

        // Multiplying by 1.0f makes the division use floats. For example, 30/120 gives a bar part
        // of 0.25 instead of the integer result 0.
        proBar.meshWrapper.Part = new Rect(0, 0, title.CurrExp * 1.0f / title.NeedExp, 1);

        barValue.text = title.CurrExp.ToString() + "/" + title.NeedExp.ToString();

        //title大于等于1级的时候显示

        if (title.Level <= 0)
        {
            // Level 0 or below greys the art and shows the locked layout. Level 3, for example,
            // would instead tint the art white and read "Lv.3".
            ShaderAssetManager.ChangeSpriteShader(image, "GreyZGreater");
            lockUI.SetActive(true);
            unLockUI.SetActive(false);
        }
        else
        {
            image.meshWrapper.Color = Color.white;
            unLockUI.SetActive(true);
            lockUI.SetActive(false);
            levelValue.text = "Lv." + title.Level.ToString();
        }
    }
}
