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
		TextAsset ta = (TextAsset)DataAssetManager.Load("Data/WaveTimeData/WaveTipsTime", typeof(TextAsset));
		_waveTimeDictionary.Clear();
		if (ta != null)
		{
			string s = ta.ToString();
			string[] ls = s.Split('\n');
			// Row 0 is a header, and reading stops at the first line containing "end". Each row
			// holds a task id and then five wave times, tab-separated.
			for(int i = 1; i < ls.Length ; i++)
			{
				if (ls[i].Contains("end"))
				{
					break;
				}
	
				string[] ls2 = ls[i].Split('\t');
				List<int> TempList = new List<int>();
				for(int j = 1; j < 6 ; j++)
				{
					TempList.Add(int.Parse(ls2[j]));
				}//for
				
				// A repeated task id throws, because Dictionary.Add rejects duplicates.
				_waveTimeDictionary.Add(int.Parse(ls2[0]),TempList);
			}//for
		}//if
	}//initData
}//class
