/*
 * Picks at most one weather type for the selected task by weighted random roll, shows the matching
 * weather effect when the game starts, and writes multipliers into GameGlobal.weatherAddition.
 * Awake instantiates each prefab hidden under this object and resets every multiplier to 1. Start
 * rolls the weather and subscribes createWeather to the game-start delegate, which OnDestroy
 * removes. The chosen type is static, so other code reads it through weatherType.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapWeatherControl : MonoBehaviour
{
	public List<GameObject> weatherPrefab;
	
	List<GameObject> _weatherList;
	List<float> _percentList;
	List<WeatherType> _weatherTypeList;
	
	static WeatherType _selectType;
	public static WeatherType weatherType
	{
		get
		{
			return _selectType;
		}
	}
	
	List<float> percentList
	{
		get
		{
			// Builds cumulative thresholds once from the task's weights, paired index by index
			// with its weather types; for example, weights 20, 30, 50 become 20, 50, 100.
			if (_percentList == null)
			{
				_percentList = new List<float>();
				_weatherTypeList = new List<WeatherType>();
				for(int i = 0 ; i < GameGlobal.selectedTask.weatherData.Count ; i ++)
				{
					if (i == 0)
					{
						_percentList.Add(GameGlobal.selectedTask.weatherData[i]);
					}else{
						_percentList.Add(_percentList[i-1]+GameGlobal.selectedTask.weatherData[i]);
					}
					_weatherTypeList.Add(GameGlobal.selectedTask.weatherTypeList[i]);
				}
			}
			return _percentList;
		}
	}
	
	void Awake()
	{
		_weatherList = new List<GameObject>();
		for (int i = 0 ; i < weatherPrefab.Count ; i ++)
		{
			GameObject weather = Instantiate(weatherPrefab[i]);
			weather.transform.parent = transform;
			weather.SetActive(false);
			// Indexes 0 and 2 get their own start positions; index 2 is moved again when FogSand
			// is chosen.
			if (i == 0)
			{
				weather.transform.position = new Vector3(160,0,-100);
			}else if (i == 2)
			{
				weather.transform.position = new Vector3(300,800,-100);
			}else{
				weather.transform.position = new Vector3(0,0,-100);
			}
			_weatherList.Add(weather);
		}
		resetWeatherAdd();
	}
	
	void Start()
	{
		initWeather();
	}
	
	void OnDestroy()
	{
		GamingUIControler.delegateOnStartGame -= createWeather;
	}
	
	private void initWeather()
	{
		_selectType = WeatherType.None;
		if (GameGlobal.selectedTask == null || !GameGlobal.selectedTask.isAddWeather)
		{
			return;
		}

		if (GameGlobal.selectedTask.weatherData.Count > 0)
		{
			//产生随机数
			int randomResult = Random.Range(0,100);
			
			// The roll is 0 to 99 and the first threshold above it wins, so with 20, 50, 100 a
			// roll of 35 picks the second type; if the weights sum below 100, a high roll picks
			// nothing and the type stays None.
			for (int i = 0; i < percentList.Count ; i ++)
			{
				if (randomResult < percentList[i])
				{
					_selectType = _weatherTypeList[i];
					initWeatherAdd(_selectType);
					break;
				}
			}
		}
		GamingUIControler.delegateOnStartGame += createWeather;
	}
	
	private void createWeather()
	{
		if (GameGlobal.selectedTask.weatherData.Count > 0)
		{
			for (int i = 0 ; i < _weatherList.Count ; i ++)
			{
				// Every instantiated effect whose Weather type equals the chosen one is activated.
				if (_weatherList[i].GetComponent<Weather>().type == _selectType)
				{
					_weatherList[i].SetActive(true);
				}
			}
		}
	}
	//Reset the weatherAdd
	private void resetWeatherAdd()
	{
		for (int i = 0 ; i < GameGlobal.weatherAddition.Length ; i ++)
		{
			GameGlobal.weatherAddition[i] = 1;
		}
	}
	
	/// <summary>
	/// Inits the weather add.
	/// </summary>
	private void initWeatherAdd(WeatherType type)
	{
		// Each case sets one multiplier slot to 2 or 0.5; any other type leaves all slots at 1.
		switch (type)
		{
			case WeatherType.FogSand:
				GameGlobal.weatherAddition[2] = 2;
				_weatherList[2].transform.localPosition = new Vector3(260,0,-200);
				break;
			case WeatherType.FogWhite:
				GameGlobal.weatherAddition[0] = 0.5f;
				break;
			case WeatherType.Rain:
				GameGlobal.weatherAddition[1] = 0.5f;
				_weatherList[1].transform.localPosition = new Vector3(0 , 800,-200);
				break;
			case WeatherType.Snow:
				GameGlobal.weatherAddition[3] = 2;
				break;
		}
	}
}
