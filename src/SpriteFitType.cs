/// <summary>
/// Sprite fit modes 0–2, with CenterFit (0) as the default.
/// </summary>
public enum SpriteFitType
{
	CenterFit = 0,
	MinEdgeFit = 1,
	MaxEdgeFit = 2
}
