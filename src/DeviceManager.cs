/*
 * Base component that holds shared fields for an update button and device objects; DeviceInit
 * loads the time text prefab, and the two virtual actions do nothing unless a subclass overrides
 * them.
 */
using UnityEngine;
using Mogo.Game;

public class DeviceManager : MonoBehaviour
{

    protected bool first = false;
    protected UpdateButton button;
    protected GameObject updateObject;
    protected GameObject updateDevice;
    protected GameObject countdown;
    protected GameObject timePrefab;
    protected Vector3 position;


    protected void DeviceInit()
    {
        timePrefab = Resources.Load("Menu/TimeTextSprite",
                                       typeof(GameObject)) as GameObject;
    }

    public virtual void UpdateButtonAction()
    {

    }

    public virtual void UpdateDeviceAction()
    {

    }
}
