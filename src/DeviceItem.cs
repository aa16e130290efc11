/*
 * A single device card. A click without horizontal drag flips it between its main and detail
 * faces, and its upgrade and research buttons open dialogs through the central relay. InitialData
 * stores the device and its position index, then RefreshDeviceData reads the user's upgrade and
 * research levels to fill in stats, stars and button visibility. The research button opens the
 * research dialog for Low devices and refuses Middle devices below user level 5 and High devices
 * below level 10; otherwise it opens the upgrade dialog in research mode.
 */
using UnityEngine;

public class DeviceItem : MonoBehaviour
{
    public TouchableObject touchPlace;
    public GameObject detailInformation;
    /// <summary>
    /// ShowDeviceStar lights the first _deviceLevel of these five stars, so the level must stay
    /// between 0 and 5.
    /// </summary>
    public GameObject[] stars = new GameObject[5];
    public DeviceProperty propertyView;
    public NativeTextSprite description;
    public GameObject mainUI;
    public Sprite image;
    public NativeTextSprite deviceName;
    public TouchableObject backButton;
    public TouchableObject researchButton;
    public TouchableObject upgradeButton;
    public GameObject maxTag;
    public NativeTextSprite tipsText;

    /// <summary>
    /// The card's position in the research order; RefreshDeviceData compares it with the user's
    /// research level to decide whether the card is researched, next in line or locked.
    /// </summary>
    int _index;
	int _deviceLevel;
	CardState _state;
    ScriptableObstacle _deviceData;

    void Awake() {
        touchPlace.SetDownEvent(
            (w) => {
                if (Mathf.Abs(w.position.x - w.downPosition.x) > 5) {
                    return;
                }
            }
        );

        touchPlace.SetUpEvent(
            (w) => {
                
            }
        );

        touchPlace.SetClickEvent(
            (w) => {
                // Movement of more than 5 units on x since touch-down counts as a drag, so the
                // card does not flip.
                if (Mathf.Abs(w.position.x - w.downPosition.x) > 5) {
                    return;
                }
                // Each click toggles _state, and the faces are swapped inside the flip animation's
                // callback.
                if (_state == CardState.Positive) {
                    _state = CardState.Negative;
                    StartCoroutine(AnimationForCoroutine.CardChangeAnination(gameObject, () => {
                        detailInformation.SetActive(true);
                        mainUI.SetActive(false);
                    }, null));
                } else {
                    _state = CardState.Positive;
                    StartCoroutine(AnimationForCoroutine.CardChangeAnination(gameObject, () => {
                        detailInformation.SetActive(false);
                        mainUI.SetActive(true);
                    }, null));
                }
            }
        );

        upgradeButton.SetClickEvent(
            () => {
                DeviceCenterUIControler.ShowUpgradeDialog(_deviceData, DeviceDialogMode.UpgradeMode);
            }
        );

        researchButton.SetClickEvent(
                   () => {
                       // A High device at user level 7 passes the Low and Middle checks and gets
                       // the level-10 message; at level 10 or above it falls through to
                       // ResearchMode.
                       if (_deviceData.deviceLevel == com.lantevan.device.DeviceUpgradeType.Low)
                       {
                           DeviceCenterUIControler.ShowResearchDialog(_deviceData);
                       }
                       else if (UserInformation.level < 5 && _deviceData.deviceLevel == com.lantevan.device.DeviceUpgradeType.Middle)
                       {
                           ConfirmWindow.GetInstance().InitialWindow(
                               "You can't research this device until you've reached Level 5.",
                               null, null, null);
                       }
                       else if (UserInformation.level < 10 && _deviceData.deviceLevel == com.lantevan.device.DeviceUpgradeType.High)
                       {
                           ConfirmWindow.GetInstance().InitialWindow(
                               "You can't research this device until you've reached Level 10.",
                               null, null, null);
                       }
                       else
                       {
                               DeviceCenterUIControler.ShowUpgradeDialog(_deviceData, DeviceDialogMode.ResearchMode);
                       }
                   }
               );
    }

    
    public void InitialData (ScriptableObstacle data, int index) {
        _index        = index;
        _deviceData   = data;

        RefreshDeviceData();
    }

    void ShowDeviceStar() {
        // Level 5 is the cap: the upgrade button is hidden and the max tag shown. Below 5 only the
        // tag is hidden, leaving upgrade-button visibility to RefreshDeviceData.
        if (_deviceLevel == 5) {
            upgradeButton.gameObject.SetActive(false);
            maxTag.SetActive(true);
        } else {
            maxTag.SetActive(false);
        }

		#region refresh pannel
		// All stars are cleared first, so a lower level after a refresh leaves no old stars lit.
		for (int i = 0; i < 5; i++) {
			stars [i].SetActive (false);
		}
		for (int i = 0; i < _deviceLevel; i++) {
			stars[i].SetActive(true);
		} 
		#endregion
    }
	public void RefreshDeviceData(){
		tipsText.gameObject.SetActive(false);

		if (_deviceData != null) {
			_deviceLevel = UserInformation.GetDeviceUpgradeLevel(_deviceData.id, (int)_deviceData.deviceLevel);
			deviceName.text = _deviceData.deviceName;

			propertyView.ShowProperty(_deviceData, _deviceLevel);

			description.text = _deviceData.description;
			AnimationForCoroutine.GetPlusString(description, 210);

			image.SetImageRegion(_deviceData.image);

			deviceName.text = _deviceData.deviceName;


			// A research level at or above this card's index means researched: the upgrade button
			// shows and the colour shader returns. Otherwise the card is greyed, and only the card
			// one step ahead (level == index - 1) keeps its research button. For example, with
			// research level 2, card 3 keeps the button and card 4 hides it.
			if (UserInformation.GetDeviceResearchLevel(_deviceData.id) >= _index) {

                upgradeButton.gameObject.SetActive(true);
                researchButton.gameObject.SetActive(false);
                image.ChangeShaderTo(ShaderType.Normal);
			} else {
                upgradeButton.gameObject.SetActive(false);
                researchButton.gameObject.SetActive(true);
                ShaderAssetManager.ChangeSpriteShader(image, "GreyScale");

                if (UserInformation.GetDeviceResearchLevel(_deviceData.id) == _index - 1) {
                    researchButton.gameObject.SetActive(true);
                    researchButton.sprite.ChangeShaderTo(ShaderType.Normal);
                } else {
                    researchButton.gameObject.SetActive(false);
                    ShaderAssetManager.ChangeSpriteShader(researchButton.sprite, "GreyScale");
                }
            }

			ShowDeviceStar ();

		}
	}
}
