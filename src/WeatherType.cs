/// <summary>
/// Weather kinds 0–4, with None last at 4 rather than the default 0.
/// </summary>
public enum WeatherType
{
    FogSand, 
    FogWhite,
    Rain, 
    Snow,
    None
}
