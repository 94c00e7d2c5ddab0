// Stand-in for the Unity engine's services: time, screen, input, log, application, device, the
// immediate-mode GUI button and the player preferences kept in a file under persistentDataPath.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum SystemLanguage { English, Korean }

	public enum KeyCode { Escape }

	public static class Time
	{
		internal static float m_Time;

		/// <summary>One frame at 60 frames a second.</summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 720;
		public static int height { get; internal set; } = 1280;
	}

	/// <summary>The start's "key escape" holds the back key down for the next frame.</summary>
	public static class Input
	{
		static HashSet<KeyCode> m_Pending = new HashSet<KeyCode>();
		static HashSet<KeyCode> m_Down = new HashSet<KeyCode>();

		internal static void Press(KeyCode key) { m_Pending.Add(key); }
		internal static void BeginFrame() { m_Down = m_Pending; m_Pending = new HashSet<KeyCode>(); GUI.BeginFrame(); }
		internal static void EndFrame() { m_Down = new HashSet<KeyCode>(); }

		public static bool GetKeyDown(KeyCode key) { return m_Down.Contains(key); }
		public static bool GetKey(KeyCode key) { return m_Down.Contains(key); }
	}

	/// <summary>GUI.Button is true, once, for the button whose label the start's "gui LABEL" clicks.</summary>
	public static class GUI
	{
		static string m_Pending, m_Click;

		internal static void Click(string label) { m_Pending = label; }
		internal static void BeginFrame() { m_Click = m_Pending; m_Pending = null; }

		public static bool Button(Rect position, string text)
		{
			if (m_Click != text) return false;
			m_Click = null;
			return true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
		public static void LogWarning(object message) { System.Console.WriteLine("Warning: " + message); }
	}

	public static class Application
	{
		internal static bool m_Quit;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "game-data");

		public static void OpenURL(string url) { Debug.Log("[app] OpenURL " + url); }
		public static void CaptureScreenshot(string filename) { Debug.Log("[app] CaptureScreenshot " + filename); }

		/// <summary>Ends the start.</summary>
		public static void Quit() { Debug.Log("[app] Quit"); m_Quit = true; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "stand-in-device-0001"; } }
	}

	/// <summary>Kept in a file under persistentDataPath, so a new start on the same folder finds them.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> m_Values;
		static string m_Path;

		static Dictionary<string, string> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "prefs.txt");
				if (m_Values != null && m_Path == path) return m_Values;
				m_Path = path;
				m_Values = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) m_Values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return m_Values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }

		public static void SetString(string key, string value)
		{
			Values[key] = value.Replace("\n", " ").Replace("\t", " ");
			Directory.CreateDirectory(Application.persistentDataPath);
			var lines = new List<string>();
			foreach (var pair in m_Values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(m_Path, lines);
		}
	}
}
