// Stand-in for the Unity engine (not Unity itself): PlayerPrefs, kept as key=value lines in
// PlayerPrefs.txt in the working directory, so they outlive a run as on a device.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

    public static class PlayerPrefs {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs {
            get {
                if (prefs == null) {
                    prefs = new Dictionary<string, string>();
                    foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0]) {
                        int split = line.IndexOf('=');
                        if (split > 0) {
                            prefs[line.Substring(0, split)] = line.Substring(split + 1);
                        }
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key) {
            int value;
            int.TryParse(GetString(key), out value);
            return value;
        }

        public static string GetString(string key) {
            string value;
            return Prefs.TryGetValue(key, out value) ? value : "";
        }

        public static void SetInt(string key, int value) {
            SetString(key, value.ToString());
        }

        /// <summary>
        /// Each set rewrites the whole file at once, whereas Unity keeps changes in memory and
        /// writes them on PlayerPrefs.Save or on quitting.
        /// </summary>
        public static void SetString(string key, string value) {
            Prefs[key] = value;
            File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() {
            Prefs.Clear();
            File.Delete(file);
        }
    }
}
