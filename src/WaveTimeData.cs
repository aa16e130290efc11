/*
 * Loads a tab-separated table into a static map from the integer in column 0 to the five integers
 * in columns 1 to 5.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaveTimeData
{
	private static Dictionary<int,List<int>> _waveTimeDictionary = new Dictionary<int, List<int>>();
	public static Dictionary<int,List<int>> waveTimeDictionary
	{
		get
		{
			return _waveTimeDictionary;
		}
	}
	
	public static void Init()
	{
		TextAsset textAsset = (TextAsset)DataAssetManager.Load("Data/WaveTimeData/WaveTipsTime", typeof(TextAsset));
		_waveTimeDictionary.Clear();
		if (textAsset != null)
		{
			string[] lines = textAsset.ToString().Split('\n');
			// Row 0 is skipped as a header, and reading stops at the first line containing "end".
			for(int i = 1; i < lines.Length ; i++)
			{
				if (lines[i].Contains("end"))
				{
					break;
				}
	
				string[] columns = lines[i].Split('\t');
				List<int> waveTimes = new List<int>();
				for(int j = 1; j < 6 ; j++)
				{
					waveTimes.Add(int.Parse(columns[j]));
				}//for
				
				// Dictionary.Add throws on a repeated key; the Clear above keeps repeated Init
				// calls from colliding.
				_waveTimeDictionary.Add(int.Parse(columns[0]),waveTimes);
			}//for
		}//if
	}//initData
}//class
