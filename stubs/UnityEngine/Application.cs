// Stand-in for Unity's Application, Debug, QualitySettings, PlayerPrefs (kept in a JSON file),
// UnityEngine.Analytics (logged) and UnityEngine.SceneManagement (scenes are empty: loading one
// ends every root object not kept by DontDestroyOnLoad).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		English,
		Russian,
		Ukrainian
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		IPhonePlayer,
		LinuxPlayer
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }

		/// <summary>Follows the LANG environment variable.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
				return lang.StartsWith("uk") ? SystemLanguage.Ukrainian : lang.StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;
			}
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static void Quit()
		{
			Player.quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Console.Out.WriteLine("[url] " + url);
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	/// <summary>The desktop player's window, 1024x768.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Out.WriteLine("[log] " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("[error] " + message);
		}
	}

	public sealed class AsyncOperation
	{
		internal int frame;
		internal bool done;

		public bool isDone
		{
			get { return done; }
		}

		public float progress
		{
			get { return done ? 1f : 0f; }
		}
	}

	/// <summary>In memory; Save writes the file named by UNITY_PLAYERPREFS, read back on the first use after a start.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> _values;

		static string path
		{
			get
			{
				return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "playerprefs.json");
			}
		}

		static Dictionary<string, JsonElement> values
		{
			get
			{
				if (_values == null)
				{
					_values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();
				}
				return _values;
			}
		}

		internal static void Restart()
		{
			if (_values != null)
			{
				Save();
			}
			_values = null;
		}

		public static int GetInt(string key, int defaultValue)
		{
			JsonElement value;
			return values.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.Number ? value.GetInt32() : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			JsonElement value;
			return values.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.String ? value.GetString() : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = JsonSerializer.SerializeToElement(value);
		}

		public static void SetString(string key, string value)
		{
			values[key] = JsonSerializer.SerializeToElement(value);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllText(path, JsonSerializer.Serialize(values));
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok
	}

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.Out.WriteLine("[analytics] " + customEventName + " " + JsonSerializer.Serialize(eventData ?? new Dictionary<string, object>()));
			return AnalyticsResult.Ok;
		}

		public static AnalyticsResult CustomEvent(string customEventName)
		{
			return CustomEvent(customEventName, null);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The name of the scene last asked for.</summary>
		internal static string lastLoad;

		/// <summary>Scenes are not written, so every scene is empty; it is done on the next frame.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			lastLoad = sceneName;
			AsyncOperation load = new AsyncOperation { frame = Player.frameCount };
			Player.loads.Add(load);
			return load;
		}
	}
}

namespace UnityEngine.Assertions
{
	/// <summary>The game names the namespace and calls none of it.</summary>
	public static class Assert
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>The game names the namespace and calls none of it.</summary>
	static class Unused
	{
	}
}
