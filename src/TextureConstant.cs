/// <summary>
/// Texture groups for game art and UI sets, plus tip colours, all numbered implicitly from 0.
/// </summary>
public enum TextureType
{
    TextureDevice,
    TextureFx,
    TextureMap,
    TextureObstacles,
    TexturePhysics,
    TextureUSA,
    TextureZombie,
    UICommon,
    UIGame,
    UIMenu,
    UIMission,
    UIRegist,
    UIResearch,
    UIShop,
    UIWeapon
}
public enum TipsColor
{
    White,
    Red,
    Golden
}
