// Stands in for the Unity engine: saved preferences, in a plain key=value file whose path the host gives.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values;

        /// <summary>The file; setting it drops what was read from the last one.</summary>
        public static string path
        {
            get => file;
            set { file = value; values = null; }
        }

        /// <summary>Read at the first use.</summary>
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void SetFloat(string key, float value) => Values[key] = value.ToString("0.0#######", CultureInfo.InvariantCulture);

        /// <summary>Written when the application pauses or quits.</summary>
        internal static void Save()
        {
            if (file != null) File.WriteAllLines(file, Values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }
}
