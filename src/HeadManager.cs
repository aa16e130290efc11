/*
 * Shows the player's avatar, level and experience bar. They are filled from UserInformation in
 * Awake, and the level text is refreshed every frame. When NetWorkData reports a Facebook login,
 * the default avatar is replaced by the Facebook picture. The logout and user-info events are
 * subscribed in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class HeadManager : MonoBehaviour
{

	public Sprite userImage;
	public NativeTextSprite level;
	public RectMesh exp;

	public UserDetailWindow detailWindow;

	public TextureRegion[] images = new TextureRegion[4];

	void Awake ()
	{
		userImage.SetImageRegion (images [UserInformation.defaultImageIndex]);
		level.text = UserInformation.level.ToString ();
		initFacebookImage ();
		// The cast makes the division floating point: 300 experience out of 1000 gives a bar part
		// 0.3 wide.
		exp.Part = new Rect (0, 0, UserInformation.experience / (float)UserInformation.currLevelExp, 1);
		userImage.touchableObject.SetClickEvent (() => {
			detailWindow.Show ();
		});
		UserInfoListeners.delegateUserLogoutFB += LogoutFacebook;
		UserInfoListeners.delegateUserinfoChange += HadBindFacebook;
	}

	void OnDestroy ()
	{
		UserInfoListeners.delegateUserLogoutFB -= LogoutFacebook;
		UserInfoListeners.delegateUserinfoChange -= HadBindFacebook;
	}

	void Update ()
	{
		level.text = UserInformation.level.ToString ();
	}

	private void LogoutFacebook ()
	{
		// The default avatar uses scale 0.5, and the Facebook picture uses 0.55.
		userImage.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
		userImage.SetImageRegion (images [UserInformation.defaultImageIndex]);
	}

	private void HadBindFacebook ()
	{
		initFacebookImage ();
	}

	private void initFacebookImage ()
	{
		if (NetWorkData.facebookLogin == 1) {
			TextureRegion tex = new TextureRegion ();
			tex.Init (NetWorkData.FBImage, ShaderAssetManager.GetShader ("UnlitTransparentVertexColor"));
			userImage.SetImageRegion (tex);
			userImage.transform.localScale = new Vector3 (0.55f, 0.55f, 1);
		}
	}
}
