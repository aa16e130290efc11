/*
 * A material slot with an icon and a count line. Tapping the icon opens TipsWindow with the stored
 * title and description, placed 180 right and 50 up from the box. The setup methods write the
 * count in one of two formats: "held / needed" in red when short, or " X amount".
 */
using UnityEngine;

public class MaterialBox : BaseMonoBehaviour
{
    public Sprite icon;

    public NativeTextSprite bottomText;

    public bool isKeyMaterial;

    /// <summary>
    /// The amount needed, set by InitialStone and InitialAmount.
    /// </summary>
    private int _amount;

    /// <summary>
    /// Held amount copied from UserInformation at InitialStone; RefreshMaterialsAmount reuses this
    /// copy and does not read it again.
    /// </summary>
    private int _totalAmount;

    private string _title = string.Empty;

    private string _description = string.Empty;

    public TextureRegion[] texturesForQuality = new TextureRegion[3];

    private void Awake()
    {
        this.icon.gameObject.AddComponent<TouchableObject>().SetClickEvent(delegate
        {
            TipsWindow.GetInstance().Show(this._title, this._description,
                this.Position + new Vector2(180f, 50f), false, null);
            TipsWindow.GetInstance().SetArrowPosition(3);
        });
    }

    public void InitialStone(TextureRegion tex, int amount, int id, string typeName)
    {
        this._amount = amount;
        this._totalAmount = UserInformation.GetMaterialAmount(id);
        this.InitialText(typeName, MaterialManager.GetNormalMaterialDes(id));
        this.icon.SetImageRegion(tex);
        this.bottomText.text = this._totalAmount + " / " + amount;
        // With 5 held and 3 needed the text is white; with 2 held it is red.
        if (amount <= this._totalAmount)
        {
            this.bottomText.textMesh.Color = Color.white;
            return;
        }

        this.bottomText.textMesh.Color = Color.red;
    }

    public void RefreshMaterialsAmount()
    {
        // Subtracts the needed amount from the held copy, clamped at 0. For example, 7 held and 4
        // needed gives "3 / 4". The text colour is not changed.
        int left = (this._totalAmount >= this._amount) ? (this._totalAmount - this._amount) : 0;
        this.bottomText.text = left + " / " + this._amount;
    }

    public void InitialAmount(TextureRegion tex, int amount, int id, string typeName)
    {
        this._amount = amount;
        this.InitialText(typeName, MaterialManager.GetNormalMaterialDes(id));
        this.icon.SetImageRegion(tex);
        this.bottomText.text = " X " + amount;
    }

    public void InitialText(string title, string description)
    {
        this._title = title;
        this._description = description;
    }

    /// <summary>
    /// This overload sets only the tip text and the count; the icon and _amount stay as they were.
    /// </summary>
    public void InitialStone(int amount)
    {
        this.InitialText("Crystal", "Special materials for upgrade devices and weapons.");
        this.bottomText.text = " X " + amount;
    }
}
