using UnityEngine;
using com.lantevan.shop;

/// <summary>
/// Shows one reward slot on the gacha board: an image scaled to fit, a name label and a "got" tag.
/// Drawn slots are greyed out.
/// </summary>
public class GachaCard : MonoBehaviour {

    public Sprite image;
    public NativeTextSprite rewardName;
    public GameObject gotTag;

    /// <summary>
    /// Toggles the tag and tints the card background and image grey when the reward is taken, or
    /// white when it is not.
    /// </summary>
    public void SetCardState (bool hasGot)
    {
        gotTag.SetActive(hasGot);
        if (hasGot)
        {
            gameObject.GetComponent<RectMesh>().Color = Color.gray;
            image.GetComponent<RectMesh>().Color = Color.gray;
            rewardName.gameObject.GetComponent<TextMeshWrapper>().Color = Color.gray;
        }
        else
        {
            gameObject.GetComponent<RectMesh>().Color = Color.white;
            image.GetComponent<RectMesh>().Color = Color.white;
            rewardName.gameObject.GetComponent<TextMeshWrapper>().Color = Color.gray;
        }
    }

    public void InitialCard (TextureRegion tex, string des, int quality, CommodityType type, bool hasGot)
    {
        rewardName.text = des;
        SetCardState(hasGot);
        if (type == CommodityType.Gun)
        {
            // Gun rewards take their name colour from ShopData by quality; every other type is
            // white. This runs after SetCardState, so it overrides the label colour set there.
            rewardName.textMesh.Color = ShopData.GetGunNameColor(quality);
        }
        else
        {
            rewardName.textMesh.Color = Color.white;
        }

        // With no texture, the text and colours are still applied but the image keeps its previous
        // region.
        if (tex == null)
        {
            return;
        }

        image.SetImageRegion(tex);
        // Takes the smaller of 80/width and 80/height, so the image fits an 80-unit box. For
        // example, a 160×100 region gives min(0.5, 0.8) = 0.5.
        float _scale = ((80f / image.imageRegion.width) > (80f / image.imageRegion.height) ? (80f / image.imageRegion.height) : (80f / image.imageRegion.width));
        // Regions smaller than 80 units are never scaled up.
        if (_scale > 1)
        {
            _scale = 1;
        }
        // Divides each axis by its own factor, so 0.5 becomes a scale of (0.625, ~0.714).
        image.transform.localScale = new Vector3(_scale / 0.8f, _scale / 0.7f, 1);
    }
}
