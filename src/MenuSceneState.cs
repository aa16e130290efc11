/// <summary>
/// Menu scene states: Normal is 0 and GunDialogShow is 1.
/// </summary>
public enum MenuSceneState
{
    Normal = 0,
    GunDialogShow = 1
}
