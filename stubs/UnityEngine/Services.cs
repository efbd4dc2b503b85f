// Stand-in for Unity's static services, which are not on this machine: only the members that src/
// calls. What a player would see or hear is printed, a line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static readonly float deltaTime = 0.02f;

		public static float time
		{
			get { return Engine.frame * deltaTime; }
		}
	}

	public static class Input
	{
		internal static bool held;
		internal static bool down;
		internal static bool escape;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return down;
		}

		public static bool GetMouseButton(int button)
		{
			return held;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return escape;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 1280;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			Console.WriteLine("resolution " + width + "x" + height);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.pending = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	// Ints in memory, read from a key=value text file at first use and written by Save.
	public static class PlayerPrefs
	{
		private static string path = "playerprefs.txt";
		private static Dictionary<string, int> values;

		public static string Path
		{
			get { return path; }
			set
			{
				path = value;
				values = null;
			}
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values is null)
				{
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static int GetInt(string key)
		{
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static void Save()
		{
			File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	// There is no sign-in service here: nobody is signed in unless a test's own call sets it.
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("leaderboard");
		}
	}

	public class LocalUser
	{
		public bool authenticated;
	}
}
