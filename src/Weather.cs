/*
 * Tags a weather effect with the type MapWeatherControl matches.
 */
using UnityEngine;

public class Weather : MonoBehaviour
{
	public WeatherType type;
}
