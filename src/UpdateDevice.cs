/*
 * Places an upgrade marker pair next to a building and makes its left child bob. Awake caches the
 * UpdateLeft1 and UpdateRight children, plus UpdateLeft0 under the left one, so Init must come
 * after Awake.
 */
using UnityEngine;

public class UpdateDevice : MonoBehaviour
{
    private GameObject _updateLeft;
    private GameObject _updateRight;
    private GameObject _updateLeftChild;

    void Awake()
    {
        _updateLeft = transform.Find("UpdateLeft1").gameObject;
        _updateRight = transform.Find("UpdateRight").gameObject;
        _updateLeftChild = _updateLeft.transform.Find("UpdateLeft0").gameObject;


    }

    public void Init(BuildingType buildingType)
    {
        switch (buildingType)
        {
            case BuildingType.Laboratory:

            case BuildingType.Airfield:

            case BuildingType.Ordnance:
                // Laboratory and Airfield fall through to this case, so all three use the (120,
                // 23) offset from the left marker. Gacha and unlisted types leave the right marker
                // where it is.
                _updateRight.transform.position = _updateLeft.transform.position + new Vector3(120, 23, 0);
                break;
            case BuildingType.Gacha:
                break;
            case BuildingType.Shop:
                _updateRight.transform.position = _updateLeft.transform.position + new Vector3(84, 19.5f, 0);
                break;

            default:
                break;
        }

        // No time is given, so iTween's default duration applies to each swing.
        iTween.MoveBy(_updateLeftChild, iTween.Hash("y", -30, "easeType", "linear", "loopType", "pingPong", "delay", 0.1f));
    }
}
