/*
 * A data asset for a normal material: id, type, texture and the display name shown in material
 * boxes.
 */
using UnityEngine;

public class MaterialNormal : ScriptableObject
{
    public int id;

    public NormalMaterialType type;

    public TextureRegion image;

    public string materialName;
}
