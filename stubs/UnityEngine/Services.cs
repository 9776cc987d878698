// Stand-in for the Unity engine's services: PlayerPrefs (a text file), the Social sign-in and
// leaderboards (signed out until the player signs in; no server), Resources (the art is missing, so
// every asset is blank), Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private const string FileName = "PlayerPrefs.txt";
		private static Dictionary<string, int> _values;

		private static Dictionary<string, int> Values
		{
			get
			{
				if (_values == null)
					_values = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return _values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}

	public class SocialPlatform
	{
		public LocalUser localUser { get { return Social.localUser; } }
	}

	public static class Social
	{
		public static readonly SocialPlatform Active = new SocialPlatform();
		public static readonly LocalUser localUser = new LocalUser();
		private static readonly Dictionary<string, long> Best = new Dictionary<string, long>();

		/// <summary>Cleared by a test alone, so that uploads fail as they do with no connection.</summary>
		public static bool online = true;

		/// <summary>The board keeps its best score.</summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (online)
				Best[board] = Best.TryGetValue(board, out best) ? Math.Max(best, score) : score;
			callback(online);
		}

		public static void ShowLeaderboardUI(string board)
		{
			long best;
			Best.TryGetValue(board, out best);
			Console.WriteLine("leaderboard: " + board + ", best " + best);
		}
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new()
		{
			return new T { name = path };
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
