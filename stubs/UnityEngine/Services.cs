// Stand-in for the Unity engine (not Unity itself): time, input, application, logging, saved
// preferences, quality, screen, resources, physics queries and immediate-mode GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public enum KeyCode { None, A, D, W, Escape, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

	public static class Input
	{
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static Touch[] frameTouches = new Touch[0];
		public static Touch[] touches { get { return frameTouches; } }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer, Android, IPhonePlayer }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;
		/// <summary>
		/// Always LinuxPlayer here, and isEditor is always false, whereas Unity reports the
		/// platform the game actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		/// <summary>
		/// Only writes a line through Host, whereas Unity opens the address in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Host.Line("open url " + url); }
		public static void RegisterLogCallback(LogCallback callback) { logCallback = callback; }
	}

	public static class Debug
	{
		/// <summary>
		/// Log and LogWarning never reach the callback set with RegisterLogCallback here, and
		/// LogError passes an empty stack trace, whereas Unity hands every message with its trace
		/// to that callback.
		/// </summary>
		public static void Log(object message, Object context = null) { Host.Line("log " + message); }
		public static void LogWarning(object message, Object context = null) { Host.Line("warning " + message); }
		public static void LogError(object message, Object context = null)
		{
			Host.Line("error " + message);
			Application.logCallback?.Invoke(message + "", "", LogType.Error);
		}
	}

	/// <summary>Kept in a file: PLAYERPREFS_FILE, else playerprefs.txt in the working directory.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return values;
			}
		}
		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }
		internal static void Forget() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0) { return HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? Values[key] : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768, whereas Unity reports the actual screen or window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		public static Object Load(string path) { Object found; return prefabs.TryGetValue(path, out found) ? found : null; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			// Only BoxColliders can be hit here, whereas Unity's raycast tests every collider
			// type.
			foreach (Collider c in Host.colliders)
			{
				if (!c.Live || !(c is BoxCollider box)) continue;
				float distance;
				if (box.Cast(ray, out distance) && distance <= nearest)
				{
					nearest = distance;
					hitInfo = new RaycastHit { collider = c, distance = distance, point = ray.origin + ray.direction * distance };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static Color color = Color.white;
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { Host.guiLines.Add("label " + text); }
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			Host.guiLines.Add("gui " + (++Host.guiButtons) + " " + text);
			return Host.guiButtons == Host.guiClick;
		}
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void FlexibleSpace() { }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}
}
