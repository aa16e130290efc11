/*
 * Adds a red dot prefab as a child of this object and shows or hides it. The dot is created once,
 * in Awake or on the first Show. Show places it 10 units in from the top-right or bottom-left
 * corner of the object's Rectangle, at z -10.
 */
using UnityEngine;

public class RedPointView : BaseMonoBehaviour
{
    GameObject _redPoint;
    public bool isUp = true;	
    void Awake()
    {
        if(_redPoint == null)
        {
            initial();
        }
    }

    void initial()
    {
        _redPoint = Instantiate(PrefabAssetManager.Load("Local/CommonUI/RedPoint", typeof(GameObject), false)) as GameObject;
        _redPoint.transform.parent = transform;
        WarningAnimation warningAnimation = _redPoint.AddComponent<WarningAnimation>();
        warningAnimation.angle = 10.0f;
    }

    public void Hide()
    {
        if(_redPoint!=null)
        {
            _redPoint.SetActive(false);
        }
    }

    /// <summary>
    /// A true state shows the dot in the corner the isUp field names.
    /// </summary>
    public void SetState(bool state)
    {
        if(state)
        {
            Show(isUp);
        }
        else
        {
            Hide();
        }
    }

    /// <summary>
    /// The parameter shadows the isUp field; SetState passes the field.
    /// </summary>
    public void Show(bool isUp = true)
    {
        if(_redPoint ==null)
        {
            initial();
        }
        if(isUp)
        {
            // Half the Rectangle size less 10: a 100 by 40 rectangle gives (40, 10, -10) here and
            // (-40, -10, -10) below.
            _redPoint.transform.localPosition = new Vector3(gameObject.GetComponent<Rectangle>().Size.x / 2 -10 , gameObject.GetComponent<Rectangle>().Size.y / 2 -10, -10);
        }
        else
        {
            _redPoint.transform.localPosition = new Vector3(-gameObject.GetComponent<Rectangle>().Size.x / 2 + 10, -gameObject.GetComponent<Rectangle>().Size.y / 2 + 10, -10);
        }
        _redPoint.SetActive(true);
    }
}
