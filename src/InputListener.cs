/*
 * Holds a pauseMenu reference; Awake and Update do nothing.
 */
using UnityEngine;

public class InputListener : MonoBehaviour
{
	public GameObject pauseMenu;
	
	void Awake ()
	{
	
	}

	void Update ()
	{
	}

}
