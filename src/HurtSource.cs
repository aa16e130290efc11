/// <summary>
/// Hurt source: Gun is 0 and Others is 1.
/// </summary>
public enum HurtSource  
{
    Gun = 0,
    Others = 1
}
