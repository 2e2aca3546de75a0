// Stand-in for the Unity engine (UnityEngine, its UI, SceneManagement and EventSystems, and the Android bridge):
// only the members the two scripts and the example call. The example in example/ plays the engine's part:
// it builds the objects, sends the messages, moves Time and sets Input each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates just enough of the Unity engine for the scripts to run on a console host: each
	/// GameObject keeps its own component list, SendMessage and Invoke reach methods by reflection,
	/// and Time, Input and Screen are plain statics that the host sets each frame.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// This is only a null check; Unity also gives false for an object that has been destroyed.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o != null;
		}
	}

	public class GameObject : Object
	{
		// Every object of the scene that is loaded; the example clears it when it builds a scene.
		public static List<GameObject> All = new List<GameObject>();

		private List<Component> components = new List<Component>();

		public Transform transform;

		public int layer;

		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			All.Add(this);
		}

		public bool active
		{
			get { return this.activeSelf; }
			set { this.activeSelf = value; }
		}

		public bool activeInHierarchy
		{
			get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return All.Find(g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			this.activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return this.components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)this.GetComponent(typeof(T));
		}

		public T[] GetComponents<T>() where T : Component
		{
			return this.components.OfType<T>().ToArray();
		}

		// Calls the method of that name, public or not, on each component that has one.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in this.components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A message that no component handles is skipped silently here, whereas Unity's
				// SendMessage logs an error by default when there is no receiver.
				if (method != null)
				{
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return this.gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		private List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();

		public void Invoke(string methodName, float time)
		{
			this.invokes.Add(new KeyValuePair<float, string>(Time.time + time, methodName));
		}

		public void CancelInvoke()
		{
			this.invokes.Clear();
		}

		// Called by the host each frame: runs the Invokes whose time has come.
		public void RunDueInvokes()
		{
			foreach (KeyValuePair<float, string> invoke in this.invokes.ToArray())
			{
				if (invoke.Key <= Time.time && this.invokes.Remove(invoke))
				{
					this.GetType().GetMethod(invoke.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
				}
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Vector3 localScale = Vector3.one;

		public Vector3 forward = new Vector3(0f, 0f, 1f);

		private Transform parentTransform;

		private List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				this.parentTransform = value;
				// Setting null throws here, and the old parent keeps this child in its list; Unity
				// accepts null to detach a child and removes it from its old parent.
				value.children.Add(this);
			}
		}

		public Transform Find(string name)
		{
			return this.children.Find(c => c.gameObject.name == name);
		}

		public void LookAt(Vector3 worldPosition)
		{
			this.forward = (worldPosition - this.position).normalized;
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float sqrMagnitude
		{
			get { return this.x * this.x + this.y * this.y; }
		}

		public Vector2 normalized
		{
			get { return this * (1f / Mathf.Sqrt(this.sqrMagnitude)); }
		}

		public static Vector2 operator *(Vector2 a, float d)
		{
			return new Vector2(a.x * d, a.y * d);
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);

		public static readonly Vector3 one = new Vector3(1f, 1f, 1f);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized
		{
			// A zero vector gives NaN components here, while Unity returns the zero vector when
			// the length is near zero.
			get { return this * (1f / Mathf.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z)); }
		}

		public void Normalize()
		{
			this = this.normalized;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", this.x, this.y, this.z);
		}
	}

	public struct Quaternion
	{
		public float x;

		public float y;

		public float z;

		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		private static Quaternion AngleAxis(float angle, float x, float y, float z)
		{
			float half = angle * Mathf.PI / 360f;
			float sin = (float)Math.Sin(half);
			return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(half));
		}

		// Rotates about z, then x, then y, as Unity does.
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, 0f, 1f, 0f) * AngleAxis(x, 1f, 0f, 0f) * AngleAxis(z, 0f, 0f, 1f);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Quaternion q = rotation * new Quaternion(point.x, point.y, point.z, 0f) * new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
			return new Vector3(q.x, q.y, q.z);
		}
	}

	public static class Mathf
	{
		public const float PI = 3.1415927f;

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Sqrt(float f)
		{
			return (float)Math.Sqrt(f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		public static float Clamp01(float value)
		{
			return Clamp(value, 0f, 1f);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= this.x && point.x < this.x + this.width && point.y >= this.y && point.y < this.y + this.height;
		}
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGB({0:F2}, {1:F2}, {2:F2})", this.r, this.g, this.b);
		}
	}

	public static class Random
	{
		public static int Range(int min, int max)
		{
			return System.Random.Shared.Next(min, max);
		}
	}

	public static class Screen
	{
		public static int width = 800;

		public static int height = 480;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	// The host sets these for each frame.
	public static class Input
	{
		public static Vector3 mousePosition;

		public static bool mouseButtonDown;

		public static bool mouseButtonUp;

		public static KeyCode keyDown;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseButtonDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseButtonUp;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	// The host moves these.
	public static class Time
	{
		public static float deltaTime;

		public static float time;
	}

	// Kept in a plain key=value file in the working directory: read at first use, written by Save.
	public static class PlayerPrefs
	{
		private const string FileName = "playerprefs.txt";

		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			// A stored value that is not an integer makes int.Parse throw; Unity keeps ints,
			// floats and strings apart and returns the default instead.
			return int.Parse(GetString(key, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return float.Parse(GetString(key, defaultValue.ToString("R", CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		private float startTime;

		private float startedAt;

		public float time
		{
			get { return this.isPlaying ? this.startTime + Time.time - this.startedAt : this.startTime; }
			set
			{
				this.startTime = value;
				this.startedAt = Time.time;
			}
		}

		public void Play()
		{
			this.startedAt = Time.time;
			this.isPlaying = true;
		}

		public void Stop()
		{
			this.isPlaying = false;
			this.startTime = 0f;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		// There is no store app here: the address is printed.
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	public class Texture2D : Object
	{
		private int width;

		private int height;

		private Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			this.pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y)
		{
			return this.pixels[Math.Clamp(y, 0, this.height - 1) * this.width + Math.Clamp(x, 0, this.width - 1)];
		}

		public void SetPixel(int x, int y, Color color)
		{
			this.pixels[y * this.width + x] = color;
		}
	}

	public class Material : Object
	{
		public Color color;
	}

	public class MeshRenderer : Component
	{
	}

	public class Sprite : Object
	{
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Collider : Component
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	// Reads from the Resources folder beside the assembly.
	public static class Resources
	{
		public static T Load<T>(string path) where T : TextAsset, new()
		{
			// A missing file throws here, whereas Unity's Resources.Load returns null.
			return new T { name = path, text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) };
		}
	}

	// There is no Android side here: Call prints the call and nothing ever answers it.
	public class AndroidJavaObject : IDisposable
	{
		private string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(this.className + "." + fieldName);
		}

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("Android " + this.className + "." + methodName + "(): no Android side here, nothing answers");
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Component
	{
		public static EventSystem current = new EventSystem();

		public GameObject currentSelectedGameObject;
	}
}

namespace UnityEngine.SceneManagement
{
	// The other scenes are not part of this project: the scene's name is printed and kept.
	public static class SceneManager
	{
		public static string loadedScene;

		public static void LoadScene(string sceneName)
		{
			loadedScene = sceneName;
			Console.WriteLine("LoadScene " + sceneName);
		}
	}
}
