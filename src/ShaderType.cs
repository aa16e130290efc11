/// <summary>
/// Index of a shader in a sprite's texture region; Normal is the first.
/// </summary>
public enum ShaderType
{
    Normal = 0
}
