/*
 * Indexes the inspector-assigned obstacle assets by id in Awake, so GetDeviceDataById can look one
 * up and return null for an unknown id.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeviceObjectManager : MonoBehaviour
{
	public ScriptableObstacle[] deviceObject;
	private Dictionary<int,ScriptableObstacle> _deviceDic;

	void Awake()
	{
		_deviceDic=new Dictionary<int, ScriptableObstacle>();

		foreach(ScriptableObstacle s in deviceObject)
		{
			// Dictionary.Add throws on a repeated key, so every asset in deviceObject needs a
			// distinct id.
			_deviceDic.Add(s.id,s);
		}
	}

	public ScriptableObstacle GetDeviceDataById(int id)
	{
		if(_deviceDic.ContainsKey(id))
		{
			return _deviceDic[id];
		}

		return null;
	}
}
