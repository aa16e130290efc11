// Stand-in for UnityEngine.PlayerPrefs (headless engine stand-in): a dictionary, saved to
// persistentDataPath/PlayerPrefs.txt on Save and read from there on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        /// <summary>
        /// The stored values, read from the saved file the first time.
        /// </summary>
        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split('\t');
                            string key = Uri.UnescapeDataString(parts[0]);
                            string value = Uri.UnescapeDataString(parts[2]);
                            if (parts[1] == "i")
                            {
                                _values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                            }
                            else if (parts[1] == "f")
                            {
                                _values[key] = float.Parse(value, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                _values[key] = value;
                            }
                        }
                    }
                }
                return _values;
            }
        }

        /// <summary>
        /// Empties the values in memory; the saved file stays.
        /// </summary>
        internal static void Clear()
        {
            _values = new Dictionary<string, object>();
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Writes every value to the file under persistentDataPath.
        /// </summary>
        public static void Save()
        {
            // This class writes the file only when Save is called, whereas Unity also writes
            // PlayerPrefs by itself when the application quits.
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "i" : (pair.Value is float ? "f" : "s");
                string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                lines.Add(Uri.EscapeDataString(pair.Key) + "\t" + type + "\t" + Uri.EscapeDataString(value));
            }
            File.WriteAllLines(FilePath, lines);
        }
    }
}
