/*
 * A device dialog that works in research mode (coins plus four materials, with the image greyed)
 * or upgrade mode (coins plus upgrade stones, up to five stars). Initial has to run before any
 * button is used, because it stores the ScriptableObstacle that every handler reads. Each button
 * checks the player's resources. If they are enough, it calls the server. If not, it opens
 * GemsExchangeWindow with the shortfall and a callback that repeats the same action. The server
 * response replaces the UserInformation lists, then a coroutine animation runs and finishes by
 * calling delegateOnResearch so the owner can refresh.
 */
using System;
using System.Collections;
using com.lantevan.device;
using UnityEngine;

public class DeviceResearchView : MonoBehaviour
{
    /// <summary>
    /// Star slots; for upgrade level N the first N are shown, so level N lights stars[0] to
    /// stars[N-1].
    /// </summary>
    public GameObject[] stars = new GameObject[5];

    /// <summary>
    /// One box per research material, used at indexes 0–3 by SetMaterialsData, ResearchAnimation
    /// and PlayAnimation.
    /// </summary>
    public MaterialBox[] materialBoxs = new MaterialBox[4];

    public MaterialManager materialsTextures;

    public GameObject fullStar;

    public GameObject upgradeAnimation;

    public NativeTextSprite description;

    public DeviceProperty propertyView;

    public NativeTextSprite titleText;

    public NativeTextSprite coolingTimeAdd;

    public NativeTextSprite costAdd;

    public NativeTextSprite lifeAdd;

    public Sprite image;

    public NativeTextSprite deviceName;

    public TouchableObject backButton;

    public NativeTextSprite needCoins;

    public GameObject needCoinsWrapper;

    public NativeTextSprite needStones;

    public TouchableObject upgradeButton;

    public TouchableObject researchButton;

    public GameObject researchUI;

    public GameObject upgradeUI;

    public GameObject prefabOfAnimationParticle;

    public SpriteAnimation explosionAnimation;

    public GameObject explosionPaticle;

    /// <summary>
    /// Invoked directly at the end of both the research and upgrade animations, so it must be
    /// assigned before either completes.
    /// </summary>
    public Action delegateOnResearch;

    /// <summary>
    /// Assigned only by Initial; both button handlers, both server callbacks and every refresh read
    /// it.
    /// </summary>
    private ScriptableObstacle _deviceData;

    private void EndOfHide()
    {
        base.gameObject.SetActive(false);
    }

    public void Hide()
    {
        // Slides up to y 490, and then the tween calls EndOfHide by name to deactivate the dialog.
        iTween.MoveTo(base.gameObject,
            iTween.Hash("y", 490, "easetype", iTween.EaseType.easeInBack, "time", 0.4f,
                "oncomplete", "EndOfHide", "ignoretimescale", true));
    }

    private void Awake()
    {
        this.backButton.SetClickEvent(() => { this.Hide(); });
        this.researchButton.SetClickEvent(() =>
        {
            // Research goes straight to the server only when both the coins and every required
            // material are affordable.
            if (CommonUIControler.CheckCoins(this._deviceData.researchPrice) &&
                this._deviceData.CheckMeterialaAfford())
            {
                this.Research();
            }
            else
            {
                // The coin shortfall is researchPrice minus coins held. For example, a price of
                // 500 with 320 coins passes 180. When coins suffice but materials don't, this
                // value is zero or negative and the material lack lists carry the need.
                GemsExchangeWindow.GetInstance().InitialResource(
                    this._deviceData.researchPrice - UserInformation.coins, 0, this._deviceData.needMaterialID,
                    this._deviceData.GetMaterialsLack());
                // Research is passed as the window's continuation, so after an exchange the server
                // call is made from there.
                GemsExchangeWindow.GetInstance().Show(string.Empty, delegate { this.Research(); }, null);
            }
        });
        this.upgradeButton.SetClickEvent(() =>
        {
            int coins = this._deviceData.upgradePrice;
            int stones = this._deviceData.upgradeStone;
            if (CommonUIControler.CheckCoins(coins) && CommonUIControler.CheckStones(stones))
            {
                this.Upgrade();
                return;
            }

            // Each shortfall can be negative for the resource that is already covered. For
            // example, 1000 coins needed with 1500 held passes -500.
            GemsExchangeWindow.GetInstance().InitialResource(coins - UserInformation.coins,
                stones - UserInformation.upgradeStones, null, null);
            GemsExchangeWindow.GetInstance().Show(string.Empty, delegate { this.Upgrade(); }, null);
        });
    }

    private void Upgrade()
    {
        // The callback replaces the whole device list before starting UpgradeCoroutine, which then
        // reads the new level from it.
        NetworkCenter.UpgradeDevice(this._deviceData.id, this._deviceData.deviceLevel,
            delegate(ResponseUpgradeDevice rsp)
            {
                UserInformation.deviceList = rsp.Devices;
                base.StartCoroutine(this.UpgradeCoroutine());
                TipsWordsView.GetInstance().Show("Upgrade complete!", TipsColor.Golden);
            });
    }

    private void Research()
    {
        NetworkCenter.ResearchDevice(this._deviceData.id,
            delegate(ResponseResearchDevice rsp)
            {
                // Hides the coin cost because the research has been paid for.
                this.needCoinsWrapper.SetActive(false);
                UserInformation.deviceList = rsp.Devices;
                UserInformation.materialNormal = rsp.NormalMaterial;
                base.StartCoroutine(this.ResearchAnimation());
                SoundManager.GetInstance().Play("research", 1f);
                TipsWordsView.GetInstance().Show("Research complete!", TipsColor.Golden);
            });
    }

    /// <summary>
    /// Disables the back button and sets the global animation flag for the whole sequence. It then
    /// runs light, particles, sound, explosion and a 0.7 s wait. After that it restores the colour
    /// shader, notifies the owner and updates the material counts.
    /// </summary>
    public IEnumerator ResearchAnimation()
    {
        this.backButton.isTouchAble = false;
        GameGlobal.isAnimationPlay = true;
        this.researchButton.gameObject.SetActive(false);
        this.explosionAnimation.gameObject.SetActive(true);
        this.explosionAnimation.Play("light", SpriteAnimation.PlayMode.Once);
        // Waits for PlayAnimation, which itself waits only for its last particle.
        yield return base.StartCoroutine(this.PlayAnimation());
        SoundManager.GetInstance().Play("upgrade", 1f);
        this.explosionAnimation.gameObject.SetActive(false);
        this.explosionPaticle.SetActive(true);
        this.explosionPaticle.particleSystem.Play();
        yield return new WaitForSeconds(0.7f);
        this.explosionPaticle.SetActive(false);
        // Replaces the greyscale shader applied in research mode, so the device image appears in
        // colour once researched.
        ShaderAssetManager.ChangeSpriteShader(this.image, "UnlitTransparentVertexColor");
        this.delegateOnResearch();
        this.backButton.isTouchAble = true;
        // Each box recomputes "left / needed" from the counts it stored at InitialStone, not from
        // the server response.
        for (int i = 0; i < 4; i++)
        {
            this.materialBoxs[i].RefreshMaterialsAmount();
        }

        GameGlobal.isAnimationPlay = false;
        yield break;
    }

    private IEnumerator PlayAnimation()
    {
        // Runs six rounds 0.2 s apart, each with a pair of boxes i%4 and (i+2)%4. Round 0 uses
        // boxes 0 and 2, and round 1 uses boxes 1 and 3, so the pairs alternate. The 10-unit
        // Vector3.back offset puts each particle in front of its box.
        for (int i = 0; i < 6; i++)
        {
            base.StartCoroutine(
                this.CreateParticle(this.materialBoxs[i % 4].transform.position + 10f * Vector3.back));
            base.StartCoroutine(
                this.CreateParticle(this.materialBoxs[(i + 2) % 4].transform.position + 10f * Vector3.back));
            yield return new WaitForSeconds(0.2f);
        }

        // Only the particle from box 0 is awaited; the one from box 3 runs the same length
        // alongside it.
        base.StartCoroutine(this.CreateParticle(this.materialBoxs[3].transform.position + 10f * Vector3.back));
        yield return base.StartCoroutine(
            this.CreateParticle(this.materialBoxs[0].transform.position + 10f * Vector3.back));
        yield break;
    }

    /// <summary>
    /// Clones the hidden prefab at p and fades it in by 0.1 alpha every 0.02 s. It then tweens the
    /// clone to the device image for 0.4 s while fading and shrinking it, and destroys it 0.1 s
    /// later.
    /// </summary>
    private IEnumerator CreateParticle(Vector3 p)
    {
        GameObject clone = UnityEngine.Object.Instantiate(this.prefabOfAnimationParticle);
        clone.SetActive(true);
        clone.transform.position = p;
        RectMesh mesh = clone.GetComponent<RectMesh>();
        mesh.Color = new Color(1f, 1f, 1f, 0f);
        // About ten 0.02 s steps take alpha from 0 to 1, roughly 0.2 s.
        while (mesh.Color.a < 1f)
        {
            mesh.Color += new Color(0f, 0f, 0f, 0.1f);
            yield return new WaitForSeconds(0.02f);
        }

        iTween.MoveTo(clone, this.image.transform.position, 0.4f);
        // Going from alpha 1 down to 0.3 takes about seven 0.06 s steps (≈0.42 s), roughly the
        // length of the 0.4 s move. Over that time the scale drops by about 0.84 on x and y.
        while (mesh.Color.a > 0.3f)
        {
            mesh.Color -= new Color(0f, 0f, 0f, 0.1f);
            clone.transform.localScale -= new Vector3(0.12f, 0.12f, 0f);
            yield return new WaitForSeconds(0.06f);
        }

        UnityEngine.Object.Destroy(clone, 0.1f);
        yield break;
    }

    private IEnumerator UpgradeCoroutine()
    {
        this.backButton.isTouchAble = false;
        this.upgradeButton.isTouchAble = false;
        // This is read after the response has replaced deviceList, so it is the new level, and
        // stars[level - 1] is the star just earned. For example, new level 3 flashes stars[2]. The
        // level must be 1–5.
        int level = UserInformation.GetDeviceUpgradeLevel(this._deviceData.id, (int) this._deviceData.deviceLevel);
        GameObject current = this.stars[level - 1];
        yield return base.StartCoroutine(AnimationForCoroutine.StarFlashIn(current, 6, 0.3f));
        SoundManager.GetInstance().Play("upgrade", 1f);
        this.upgradeAnimation.transform.position = current.transform.position + new Vector3(0f, 0f, 1f);
        // When the shake ends, OnShakeComplete puts the dialog back at x 0, y 0 with its z
        // unchanged, so the shake leaves no offset.
        iTween.ShakePosition(base.gameObject,
            iTween.Hash("amount", new Vector3(0f, -10f, 0f), "time", 0.5f, "oncomplete", "OnShakeComplete"));
        this.upgradeAnimation.SetActive(true);
        this.upgradeAnimation.particleSystem.Play();
        this.explosionPaticle.SetActive(true);
        this.explosionPaticle.particleSystem.Play();
        // Redraws the stats and stars for the new level; when that level is 5, ShowDeviceStar
        // hides the upgrade button and the cost.
        this.RefreshDeviceData();
        this.delegateOnResearch();
        yield return new WaitForSeconds(1f);
        this.upgradeAnimation.SetActive(false);
        this.upgradeButton.isTouchAble = true;
        this.explosionPaticle.SetActive(false);
        this.backButton.isTouchAble = true;
        yield break;
    }

    private void OnShakeComplete()
    {
        base.gameObject.transform.position = new Vector3(0f, 0f, base.transform.position.z);
    }

    /// <summary>
    /// The order matters: data first, because SetDialogMode and RefreshDeviceData both read
    /// _deviceData, and RefreshDeviceData runs last so ShowDeviceStar's cost visibility wins over
    /// SetDialogMode's.
    /// </summary>
    public void Initial(ScriptableObstacle data, DeviceDialogMode mode)
    {
        this._deviceData = data;
        this.SetDialogMode(mode);
        this.RefreshDeviceData();
    }

    private void SetDialogMode(DeviceDialogMode mode)
    {
        // Research mode greys and flattens the image to 80% height, shows the research UI and
        // material boxes, and prices the dialog in researchPrice.
        if (mode == DeviceDialogMode.ResearchMode)
        {
            ShaderAssetManager.ChangeSpriteShader(this.image, "GreyScale");
            this.image.transform.localScale = new Vector3(1f, 0.8f, 1f);
            this.researchUI.SetActive(true);
            this.upgradeUI.SetActive(false);
            this.SetMaterialsData();
            this.needCoins.text = this._deviceData.researchPrice.ToString();
            this.needCoinsWrapper.SetActive(true);
            this.titleText.text = "research";
            return;
        }

        // Upgrade mode restores the normal shader and full scale and prices the dialog in
        // upgradePrice; the material boxes are left as they were.
        this.image.ChangeShaderTo(ShaderType.Normal);
        this.image.transform.localScale = new Vector3(1f, 1f, 1f);
        this.researchUI.SetActive(false);
        this.upgradeUI.SetActive(true);
        this.needCoins.text = this._deviceData.upgradePrice.ToString();
        this.needCoinsWrapper.SetActive(true);
        this.titleText.text = "upgrade";
    }

    private void SetMaterialsData()
    {
        // Reads needMaterialID and needMaterialAmount at indexes 0–3, so both arrays need at least
        // four entries.
        for (int i = 0; i < 4; i++)
        {
            MaterialNormal material =
                this.materialsTextures.GetNormalMaterialById(this._deviceData.needMaterialID[i]);
            this.materialBoxs[i].InitialStone(material.image, this._deviceData.needMaterialAmount[i],
                this._deviceData.needMaterialID[i], material.materialName);
        }
    }

    private void RefreshDeviceData()
    {
        this.prefabOfAnimationParticle.SetActive(false);
        this.researchButton.gameObject.SetActive(true);
        this.propertyView.ShowProperty(this._deviceData,
            UserInformation.GetDeviceUpgradeLevel(this._deviceData.id, (int) this._deviceData.deviceLevel));
        this.deviceName.text = this._deviceData.deviceName;
        this.image.SetImageRegion(this._deviceData.image);
        // Each gain is truncated to a whole number. For example, coolingTime 12 × cdGrowth 0.25
        // shows "+ 3", and a product of 7.9 shows "+ 7".
        this.coolingTimeAdd.text = "+ " + ((int) (this._deviceData.coolingTime * this._deviceData.cdGrowth));
        this.costAdd.text = "+ " + ((int) (this._deviceData.cost * this._deviceData.costGrowth));
        this.lifeAdd.text = "+ " + ((int) (this._deviceData.fullLife * this._deviceData.hpGrowth));
        this.ShowDeviceStar();
        this.description.text = NameSettingData.GetDeviceData(this._deviceData.id).deviceDes;
        AnimationForCoroutine.GetPlusString(this.description, 400f);
    }

    private void ShowDeviceStar()
    {
        int deviceUpgradeLevel = UserInformation.GetDeviceUpgradeLevel(this._deviceData.id,
            (int) this._deviceData.deviceLevel);
        // The stone cost is written only below level 5; at level 5 the text keeps its previous
        // value.
        if (deviceUpgradeLevel < 5)
        {
            this.needStones.text = this._deviceData.upgradeStone.ToString();
        }

        // All five stars are cleared first, so a lower level never leaves stars from an earlier
        // device lit.
        for (int i = 0; i < 5; i++)
        {
            this.stars[i].SetActive(false);
        }

        for (int i = 0; i < deviceUpgradeLevel; i++)
        {
            this.stars[i].SetActive(true);
        }

        // At level 5 the upgrade button and coin cost are hidden; below 5 both are shown again,
        // overriding what SetDialogMode set.
        if (deviceUpgradeLevel == 5)
        {
            this.upgradeButton.gameObject.SetActive(false);
            this.needCoinsWrapper.SetActive(false);
            return;
        }

        this.upgradeButton.gameObject.SetActive(true);
        this.needCoinsWrapper.SetActive(true);
    }
}
