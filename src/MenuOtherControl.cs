/*
 * Shows building decorations by level. Awake finds the three decoration children and hides them
 * all. DecorateShow then turns gacha on once the shop passes level 3, and turns laboratory and
 * ordnance on once their buildings pass level 5.
 */
using UnityEngine;


public class MenuOtherControl : MonoBehaviour
{

    private GameObject _gacha;
    private GameObject _laboratory;
    private GameObject _ordnance;

    void Awake()
    {
        _gacha = transform.Find("gacha_decorate").gameObject;
        _laboratory = transform.Find("laboratory_decorate").gameObject;
        _ordnance = transform.Find("ordnance_decorate").gameObject;

        _gacha.SetActive(false);
        _laboratory.SetActive(false);
        _ordnance.SetActive(false);
        DecorateShow();

    }

    void DecorateShow()
    {
        if (MenuController.GetLevel(BuildingType.Shop) > 3)
            _gacha.SetActive(true);

        if (MenuController.GetLevel(BuildingType.Laboratory) > 5)
            _laboratory.SetActive(true);

        if (MenuController.GetLevel(BuildingType.Ordnance) > 5)
            _ordnance.SetActive(true);
    }
}
