/*
 * Shows one gun stat; Show writes only the value, and the name label is set by the owning view.
 */
using UnityEngine;

public class GoodsGunProView : MonoBehaviour 
{
	public NativeTextSprite proValue;
	public NativeTextSprite proName;

	public void Show(int val)
	{
		proValue.text=val.ToString();
	}
}
