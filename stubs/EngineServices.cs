// Stand-in for the Unity engine (not a rebuild): Time, Input (set by the host for each frame),
// PlayerPrefs in memory, Debug, Application, Resources, SceneManager, Screen, GUILayout and the
// attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get { return (float)World.now; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static bool isPlaying { get { return true; } }

		/// <summary>
		/// The machine's network state, unless the host has set it.
		/// </summary>
		public static NetworkReachability internetReachability
		{
			get {
				bool online = Host.Online ?? System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Any(n =>
					n.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up &&
					n.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback);
				return online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Host.QuitRequested = true;
		}
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly List<Touch> touches = new List<Touch>();

		/// <summary>
		/// A key the host pressed is held for that one frame.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touches.Count > 0; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class TextAsset : Object
	{
		public string text;
		public byte[] bytes;
	}

	public static class Resources
	{
		/// <summary>
		/// A prefab the host registered under path, else the file Resources/path.* beside the build.
		/// </summary>
		public static Object Load(string path)
		{
			GameObject prefab;
			if (World.prefabs.TryGetValue(path, out prefab))
				return prefab;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			byte[] data = File.ReadAllBytes(file);
			return new TextAsset { name = Path.GetFileName(path), bytes = data, text = System.Text.Encoding.UTF8.GetString(data) };
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public static class GUILayout
	{
		public static void Space(float pixels) { }
	}

	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Loads at the end of the frame: objects kept by DontDestroyOnLoad stay, the rest go, and the
		/// scene the host registered under that name is built.
		/// </summary>
		public static void LoadScene(string sceneName) { World.sceneToLoad = sceneName; }
	}
}
