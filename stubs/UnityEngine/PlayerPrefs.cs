// Stand-in for Unity's PlayerPrefs, Debug and iPhoneUtils: prefs are kept in memory and Save()
// writes them to PlayerPrefs.txt in the working folder, read back on first use in the next run.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class PlayerPrefs {
		private const string file = "PlayerPrefs.txt";
		private static Dictionary<string, string> prefs;

		private static Dictionary<string, string> all() {
			if (prefs == null) {
				prefs = new Dictionary<string, string>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						int tab = line.IndexOf('\t');
						if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
			}
			return prefs;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			string value;
			return all().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value) {
			all()[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue = "") {
			string value;
			return all().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			all()[key] = value;
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in all()) lines.Add(p.Key + "\t" + p.Value);
			File.WriteAllLines(file, lines);
		}

		public static void DeleteAll() {
			prefs = new Dictionary<string, string>();
			File.Delete(file);
		}

		// What a new run holds: nothing until the file is read again.
		internal static void forget() {
			prefs = null;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class iPhoneUtils {
		// No device here: the vibration is printed.
		public static void Vibrate() {
			Console.WriteLine("Vibrate");
		}
	}
}
