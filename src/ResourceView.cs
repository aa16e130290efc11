using UnityEngine;

public class ResourceView : MonoBehaviour {
	public NativeTextSprite coins;
	public NativeTextSprite diamonds;
	// Use this for initialization
	void Awake () {
		coins.text = UserInformation.coins.ToString();
		diamonds.text = UserInformation.diamond.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
		coins.text = UserInformation.coins.ToString();
		diamonds.text = UserInformation.diamond.ToString ();
	}
}
