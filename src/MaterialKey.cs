/*
 * A data asset linking a key material's id, type and texture to a device id.
 */
using UnityEngine;

public class MaterialKey : ScriptableObject
{
    public int id;

    public KeyMaterialType type;

    public TextureRegion image;

    public int deviceID;
}
