/*
 * Runs the research dialog for one device. Initial fills the name, stats, description, a greyscale
 * image, the key material box and four normal material boxes. The develop button then requests
 * research through the central relay; if coins or materials fall short, it opens the gems exchange
 * window, whose confirm callback also requests research. After the server replies, the scene
 * manager runs DevelopAnimation, which flies particles from the boxes into the image, bursts the
 * explosion, restores the image shader and refreshes material counts. Hide slides the panel out
 * and deactivates it when the tween ends.
 */
using UnityEngine;
using System.Collections;


public class DeviceDevelopeView : MonoBehaviour
{
    public TouchableObject developeButton;
    public NativeTextSprite coinsCost;
    public MaterialManager materialsTextures;
    public NativeTextSprite description;
    public DeviceProperty propertyView;
    public Sprite image;
    public NativeTextSprite deviceName;
    public TouchableObject backButton;
    public MaterialBox keyMaterial;
    public GameObject prefabOfAnimationParticle;
    public SpriteAnimation explosionAnimation;
    public GameObject explosionPaticle;
    /// <summary>
    /// SetMaterialsData, PlayAnimation and DevelopAnimation index 0 to 3, so all four boxes must be
    /// assigned and the device needs four material entries.
    /// </summary>
    public MaterialBox[] materialBoxs = new MaterialBox[4];

    private NativeTextSprite _title;
    /// <summary>
    /// Set by Initial and read by the button handlers, so Initial must run before the develop
    /// button can be clicked.
    /// </summary>
    ScriptableObstacle _deviceData;



    #region Initial Methods.
    void EndOfHide() {
        gameObject.SetActive(false);
    }

    void Awake() {
        _title = transform.Find("BG/Title").GetComponent<NativeTextSprite>();
        _title.text = "research";


        developeButton.SetClickEvent (
           () => {
               // Coins and materials must both suffice. Otherwise the exchange window gets the
               // coin shortfall plus the missing materials; for example, a price of 500 with 320
               // coins passes 180.
               if (CommonUIControler.CheckCoins(_deviceData.researchPrice) && _deviceData.CheckMeterialaAfford()) {
                   DeviceCenterUIControler.ResearchDevice(_deviceData);
               } else {
                   GemsExchangeWindow.GetInstance().InitialResource(_deviceData.researchPrice - UserInformation.coins,0,_deviceData.needMaterialID,_deviceData.GetMaterialsLack());
                   GemsExchangeWindow.GetInstance().Show(string.Empty, () => {
                       DeviceCenterUIControler.ResearchDevice(_deviceData);
                   }, null);
               }
           }
        );

        backButton.SetClickEvent(
            () => {
                Hide();
            }
        );
    }

    public void Hide() {
        // Slides to y = 463 over 0.4 s regardless of time scale; the 'oncomplete' name makes
        // iTween call EndOfHide on this object, so deactivation happens only after the slide.
        iTween.MoveTo(gameObject, iTween.Hash("y", 463, "easetype", iTween.EaseType.easeInBack, "time", 0.4f, "oncomplete", "EndOfHide", "ignoretimescale", true));
    }



    public IEnumerator DevelopAnimation() {
        // The back button and the global animation flag stay locked until the sequence ends, so
        // the dialog cannot be closed mid-animation.
        backButton.isTouchAble = false;
        GameGlobal.isAnimationPlay = true;
        developeButton.gameObject.SetActive(false);
        explosionAnimation.gameObject.SetActive(true);
        explosionAnimation.Play("light", SpriteAnimation.PlayMode.Once);

        yield return StartCoroutine(PlayAnimation());

        SoundManager.GetInstance().Play("upgrade", 1f);
        explosionAnimation.gameObject.SetActive(false);

        explosionPaticle.SetActive(true);
        explosionPaticle.particleSystem.Play();

        yield return new WaitForSeconds(0.7f);

        // Replaces the greyscale shader that Initial applied, marking the device as researched.
        ShaderAssetManager.ChangeSpriteShader(image,"UnlitTransparentVertexColor");

        TipsWordsView.GetInstance().Show("Research complete!", TipsColor.Golden);
        GuideMask.GetInstance().ShowHand(backButton.rectangle, TutorialsControler.deviceTutorial[5]);

        backButton.isTouchAble = true;

        // The research response replaced the stored materials, so each box rereads its amount.
        for (int i = 0; i < 4; i++) {
            materialBoxs[i].RefreshMaterialsAmount();           
        }

        GameGlobal.isAnimationPlay = false;
    }

    #endregion

    public void Initial(ScriptableObstacle data) {
        _deviceData = data;
        ShowTutorial();

        developeButton.gameObject.SetActive(true);
        deviceName.text = data.deviceName;
        propertyView.ShowProperty(_deviceData);

        description.text = NameSettingData.GetDeviceData(_deviceData.id).deviceDes;
        AnimationForCoroutine.GetPlusString(description,400);

        image.SetImageRegion(_deviceData.image);
        // Tall images shrink to 150 high: a 300-high image gets 150 / 300 = 0.5, while an image
        // 150 high or less keeps a scale of 1.
        float scale = _deviceData.image.height > 150 ? 150.0f / _deviceData.image.height : 1.0f;
        image.transform.localScale = new Vector3(scale, scale, 1);
        ShaderAssetManager.ChangeSpriteShader(image, "GreyScale");

        SetMaterialsData();
        coinsCost.text = _deviceData.researchPrice.ToString();
    }

    void ShowTutorial() {

    }

    void SetMaterialsData() {
        keyMaterial.icon.SetImageRegion(StaticData.GetKeyMaterialImage(_deviceData.keyMaterialID));

        keyMaterial.isKeyMaterial = true;
        DeviceStringData deviceStringData = NameSettingData.GetDeviceData(_deviceData.id);
        keyMaterial.InitialText(deviceStringData.keyMaterialName, deviceStringData.keyMaterialDescription);

        if (UserInformation.CheckKeymaterial(_deviceData.keyMaterialID)) {
            keyMaterial.bottomText.textMesh.Color = Color.white;
        } else {
            keyMaterial.bottomText.textMesh.Color = Color.red;
        }

        for (int i = 0; i < 4; i++) {
            MaterialNormal material = materialsTextures.GetNormalMaterialById(_deviceData.needMaterialID[i]);
            materialBoxs[i].InitialStone(material.image, _deviceData.needMaterialAmount[i], _deviceData.needMaterialID[i], material.materialName);                       
        }
    }


    IEnumerator PlayAnimation() {
        for (int i = 0; i < 6; i++) {
            // Six rounds, 0.2 s apart, each send one particle from a normal box and one from the
            // key box, all offset 10 units along -z. The normal box cycles through i % 4 as 0, 1,
            // 2, 3, 0, 1.
            StartCoroutine(CreateParticle(materialBoxs[i % 4].transform.position + 10 * Vector3.back));
            StartCoroutine(CreateParticle(keyMaterial.transform.position + 10 * Vector3.back));
            yield return new WaitForSeconds(0.2f);
        }

        // Only this last particle is awaited, so DevelopAnimation resumes when it finishes.
        yield return StartCoroutine(CreateParticle(materialBoxs[0].transform.position + 10 * Vector3.back));
    }

    IEnumerator CreateParticle(Vector3 p) {
        GameObject clone = Instantiate(prefabOfAnimationParticle);
        clone.SetActive(true);
        clone.transform.position = p;

        RectMesh mesh = clone.GetComponent<RectMesh>();

        mesh.Color = new Color(1, 1, 1, 0);

        // Fades in by 0.1 alpha every 0.02 s, then flies to the device image over 0.4 s while
        // fading toward 0.3 and shrinking by 0.12 per 0.06 s step.
        while (mesh.Color.a < 1) {
            mesh.Color += new Color(0, 0, 0, 0.1f);
            yield return new WaitForSeconds(0.02f);
        }

        iTween.MoveTo(clone, image.transform.position, 0.4f);

        while (mesh.Color.a > 0.3f) {
            mesh.Color -= new Color(0, 0, 0, 0.1f);
            clone.transform.localScale -= new Vector3(0.12f,0.12f,0);
            yield return new WaitForSeconds(0.06f);
        }

        Destroy(clone, 0.1f);
    }

}
