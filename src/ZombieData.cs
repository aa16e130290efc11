/*
 * Loads zombie stats and per-level zombie lists from tab-separated text assets into static
 * collections that every caller shares. init fills a list of parsed properties, a lookup keyed by
 * the joined first three columns, and a per-type counter; InitZombieTypesInLevel separately maps
 * each level number to its zombie types. Only the zombieData getter loads on demand, so the other
 * getters return null until the matching loader has run, and calling a loader again replaces its
 * collections.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieData  {

    private static List<ZombieProperty> _zombieData;
    /// <summary>
    /// Starts at 0 for a type's first row and gains 1 per further row, so it holds rows per type
    /// minus one: three rows of type 103 leave 2.
    /// </summary>
    private static Dictionary<ZombieType, int> _zombieTypeProperties;
    private static Dictionary<string, ZombieProperty> _zombieProperties;
    private static Dictionary<int, List<ZombieType>> _zombieTypesInLevelList;

	public ZombieData()
    { 
    
    }  

    /// <summary>
    /// Each row after the header is a level, a tab, then colon-separated type numbers, so "3", tab,
    /// "101:102" maps level 3 to types 101 and 102. A repeated level makes Dictionary.Add throw,
    /// and a non-numeric field makes int.Parse throw.
    /// </summary>
    public static void InitZombieTypesInLevel()
    {
        _zombieTypesInLevelList = new Dictionary<int, List<ZombieType>>();
		TextAsset zombieAsset = DataAssetManager.Load("Data/ZombieData/MissionZombie", typeof(TextAsset)) as TextAsset;
        // If the load yields null or a non-TextAsset, the dictionary stays empty rather than null.
        if (zombieAsset != null)
        {
            string[] lines = zombieAsset.ToString().Split('\n');
            // Starting at 1 skips the header row; the loop stops at the first row containing "end"
            // anywhere in it.
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Contains("end"))
                {
                    break;
                }
                string[] columns = lines[i].Split('\t');
                int level = int.Parse(columns[0]);
                string[] zombieTypesString = columns[1].Split(':');
                List<ZombieType> zombieTypes = new List<ZombieType>();
                for (int j = 0; j < zombieTypesString.Length; j++)
                {
                    zombieTypes.Add((ZombieType)(int.Parse(zombieTypesString[j])));
                }
                _zombieTypesInLevelList.Add(level, zombieTypes);
            }             
        }
    }

    /// <summary>
    /// isEditor picks Resources.Load or DataAssetManager for the same path; the zombieData getter
    /// calls this with the default true.
    /// </summary>
    public static void init(bool isEditor = true)
    {
        _zombieData = new List<ZombieProperty>();
        _zombieTypeProperties = new Dictionary<ZombieType, int>();
        _zombieProperties = new Dictionary<string, ZombieProperty>();
        TextAsset zombieAsset;
        if (isEditor)
        {
            zombieAsset = Resources.Load("Data/ZombieData/texttest") as TextAsset;
        }
        else
        {
            zombieAsset = DataAssetManager.Load("Data/ZombieData/texttest", typeof(TextAsset)) as TextAsset;
        }
        if (zombieAsset != null)
        {
            
            string[] lines = zombieAsset.ToString().Split('\n');
            for (int i = 1; i < lines.Length;i++ )
            {
                if (lines[i].Contains("end"))
                {
                    break;
                }
                string[] columns = lines[i].Split('\t');
                ZombieProperty zombieProperty = new ZombieProperty();
                zombieProperty.region = (ZombieRegion)(int.Parse(columns[0]));
                // Region and type share the leading column: region is column 0 alone, type is
                // columns 0 and 1 joined as text before parsing, so "1" and "03" give type 103.
                zombieProperty.type = (ZombieType)(int.Parse(columns[0] + columns[1]));
                if (!_zombieTypeProperties.ContainsKey(zombieProperty.type))
                {
                    _zombieTypeProperties.Add(zombieProperty.type, 0);
                }
                else
                {
                    _zombieTypeProperties[zombieProperty.type] += 1;
                }
                zombieProperty.index = int.Parse(columns[2]);
                zombieProperty.life = int.Parse(columns[3]);
                zombieProperty.damage = int.Parse(columns[4]);
                // InvariantCulture makes '.' the decimal separator whatever the device locale, so
                // "1.5" parses as 1.5 everywhere.
                zombieProperty.speed = float.Parse(columns[5], System.Globalization.CultureInfo.InvariantCulture);
                zombieProperty.frameRate = float.Parse(columns[6], System.Globalization.CultureInfo.InvariantCulture);
                zombieProperty.armorType = int.Parse(columns[7]);
                _zombieData.Add(zombieProperty);
                // The key joins the first three columns as text with no separator: "1", "03", "2"
                // give "1032"; a repeated key makes Add throw.
                string key = columns[0] + columns[1] + columns[2];
                _zombieProperties.Add(key, zombieProperty);
            }
        }
    }

    

    public static List<ZombieProperty> zombieData
    {
        get
        {
            // Lazy loading happens only here; zombieProperties and zombieTypeProperties are filled
            // by the same init call.
            if (_zombieData == null)
            {
                init();
            }
            return _zombieData;
        }
    }

    public static Dictionary<string, ZombieProperty> zombieProperties
    {
        get
        {
            return _zombieProperties;
        }
    }

    public static Dictionary<ZombieType, int> zombieTypeProperties
    {
        get
        {
            return _zombieTypeProperties;
        }
    }

    public static Dictionary<int, List<ZombieType>> zombieTypesInLevelList
    {
        get
        {
            return _zombieTypesInLevelList;
        }
    }
}
