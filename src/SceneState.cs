/// <summary>
/// The scene SceneController names before the player has gone anywhere: the start, where the
/// logon happens.
/// </summary>
public class SceneState
{
    public const SceneType START = SceneType.BootStrap;
}
