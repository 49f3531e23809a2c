// Stand-in for the Unity engine (not a rebuild): Animator states with clip lengths and end events,
// audio, cameras, renderers, materials, textures, sprites, UI.Image, WWW and the Android bridge
// classes (which only print the calls a device would get).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public class Avatar : Object { }

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	/// <summary>
	/// Play(state) makes "Base Layer.state" current; a played state lasts its clip length (1 s unless
	/// the scene sets another in clipLengths), sends its stateEvents method to the object, and returns
	/// to defaultState.
	/// </summary>
	public class Animator : Behaviour
	{
		public string defaultState = "Idle";
		public Dictionary<string, float> clipLengths = new Dictionary<string, float>();
		public Dictionary<string, string> stateEvents = new Dictionary<string, string>();
		public bool applyRootMotion;
		public Avatar avatar;
		string state;
		float stateTime;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public string currentState { get { return state ?? defaultState; } }

		internal override void OnCloned()
		{
			bools = new Dictionary<string, bool>(bools);
			floats = new Dictionary<string, float>(floats);
		}

		public static int StringToHash(string name)
		{
			int h = 17;
			foreach (char c in name)
				h = h * 31 + c;
			return h;
		}

		public void Play(string stateName)
		{
			state = stateName;
			stateTime = 0f;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { nameHash = StringToHash("Base Layer." + currentState) };
		}

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }

		public void SetFloat(string name, float value, float dampTime, float deltaTime)
		{
			float now = GetFloat(name);
			floats[name] = now + (value - now) * Mathf.Clamp01(deltaTime / (dampTime + deltaTime));
		}

		internal void Step(float dt)
		{
			if (state == null)
				return;
			stateTime += dt;
			float length;
			if (stateTime < (clipLengths.TryGetValue(state, out length) ? length : 1f))
				return;
			string ended = state;
			state = null;
			string evt;
			if (stateEvents.TryGetValue(ended, out evt))
				gameObject.SendMessage(evt);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;

		public void Play()
		{
			if (!isActiveAndEnabled) {
				Debug.LogWarning("Can not play a disabled audio source");
				return;
			}
			isPlaying = true;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		float? _aspect;

		public float aspect { get { return _aspect ?? (float)Screen.width / Screen.height; } set { _aspect = value; } }

		/// <summary>
		/// The active camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return World.components.OfType<Camera>().FirstOrDefault(c => !c.destroyed && c.isActiveAndEnabled && c.tag == "MainCamera"); }
		}

		/// <summary>
		/// An orthographic camera's ray through a screen point, along the camera's forward.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float h = 2f * orthographicSize, w = aspect * h;
			Vector3 offset = transform.right * ((pos.x / Screen.width - 0.5f) * w) + transform.up * ((pos.y / Screen.height - 0.5f) * h);
			return new Ray(transform.position + offset, transform.forward);
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;

		public Material() { }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool instanced;

		/// <summary>
		/// The renderer's own copy of its material, made on first use.
		/// </summary>
		public Material material
		{
			get {
				if (!instanced)
					sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
				instanced = true;
				return sharedMaterial;
			}
			set { sharedMaterial = value; instanced = true; }
		}

		internal override void OnCloned() { instanced = false; }
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture.name }; }
	}

	/// <summary>
	/// Fetches file:// and http(s):// addresses at once, so it is done before the next frame; with
	/// the host set offline only files can be had.
	/// </summary>
	public class WWW : IDisposable
	{
		static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string url, error;
		public byte[] bytes = new byte[0];
		public bool isDone = true;

		public WWW(string url)
		{
			this.url = url;
			try {
				if (string.IsNullOrEmpty(url))
					throw new ArgumentException("empty url");
				Uri uri = new Uri(url);
				if (uri.IsFile)
					bytes = File.ReadAllBytes(uri.LocalPath);
				else if (Host.Online == false)
					throw new Exception("Cannot resolve destination host: the device is offline");
				else {
					System.Net.Http.HttpResponseMessage response = client.GetAsync(uri).Result;
					if (!response.IsSuccessStatusCode)
						throw new Exception((int)response.StatusCode + " " + response.ReasonPhrase);
					bytes = response.Content.ReadAsByteArrayAsync().Result;
				}
			}
			catch (Exception e) {
				error = (e.InnerException ?? e).Message;
			}
		}

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		/// <summary>
		/// Sized from the PNG header; other data gives Unity's 8x8 placeholder.
		/// </summary>
		public Texture2D texture
		{
			get {
				bool png = bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
				Func<int, int> be = i => bytes[i] << 24 | bytes[i + 1] << 16 | bytes[i + 2] << 8 | bytes[i + 3];
				return new Texture2D(png ? be(16) : 8, png ? be(20) : 8) { name = url };
			}
		}

		public void Dispose() { }
	}

	/// <summary>
	/// Stands for the Android side (a device): calls are printed with class, method and arguments.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		protected string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) { Print(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Print(methodName, args); }

		public T GetStatic<T>(string fieldName)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
		}

		void Print(string methodName, object[] args) { Console.WriteLine("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1f;
		public Sprite sprite;
	}
}
