// Stand-in for Unity's platform services: saved prefs in memory, and a log, vibration, quit and URL
// that print a line and keep what a test must see. No browser, no network.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return PlayerPrefs.ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.ints[key] = value;
		}

		public static void DeleteAll()
		{
			PlayerPrefs.ints.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Handheld
	{
		public static int vibrations;

		public static void Vibrate()
		{
			Handheld.vibrations++;
			Console.WriteLine("(vibrate)");
		}
	}

	public static class Application
	{
		public static bool quitRequested;

		public static string openedURL;

		public static void Quit()
		{
			Application.quitRequested = true;
			Console.WriteLine("(quit)");
		}

		public static void OpenURL(string url)
		{
			Application.openedURL = url;
			Console.WriteLine("(open " + url + ")");
		}
	}
}
