// Engine stand-in (not the engine): saved preferences, kept in a text file (a line a key: name, kind,
// value) that is read back when the program starts again, and written on Save and on Quit.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, object> saved;

        /// <summary>The file the preferences are read from and saved to; setting it reads them from there.</summary>
        public static string path
        {
            get => file;
            set
            {
                file = value;
                saved = null;
            }
        }

        static Dictionary<string, object> values => saved ??= File.Exists(file)
            ? File.ReadLines(file).Select(l => l.Split('\t', 3)).ToDictionary(f => f[0], f => f[1] == "int" ? int.Parse(f[2]) : (object)f[2])
            : new Dictionary<string, object>();

        /// <summary>Every key with its value, for the host to show.</summary>
        public static IEnumerable<KeyValuePair<string, object>> entries => values;

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;

        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static void Save() =>
            File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
    }
}
