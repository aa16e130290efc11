/*
 * Shows the image of the device found for a goods id.
 */
using UnityEngine;

public class GoodsDeviceView : MonoBehaviour {

	public Sprite deviceImage;

	void Awake()
	{
	}
	public void Show(int id)
	{
		this.gameObject.SetActive(true);
		// id%1000 keeps the last three digits and 2000 is added, so 3005 and 5005 both look up
		// device 2005.
		ScriptableObstacle deviceData=StaticData.GetDeviceData(2000+id%1000, 1);
		deviceImage.SetImageRegion(deviceData.image);
	}
}
