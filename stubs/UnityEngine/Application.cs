// Stands in for the Unity engine: Application (data folder, system language, OpenURL, Quit) and
// SystemLanguage. Settings: UNITY_PERSISTENT_DATA_PATH, UNITY_SYSTEM_LANGUAGE.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
		English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
		Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
		Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian,
		Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage lang;
				string name = Environment.GetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE");
				if (name != null && !int.TryParse(name, out _) && Enum.TryParse(name, true, out lang)) return lang;
				// An unset or unknown value gives English, where Unity reports the device's
				// language.
				return SystemLanguage.English;
			}
		}

		public static void OpenURL(string url)
		{
			// Only prints the URL to the console, where Unity opens it in the browser.
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.IsQuit = true;
		}
	}
}
