// A plain stand-in for the Unity engine, not the engine: only the members that the game's scripts
// call, doing what they do in the engine, so that the scripts build and run without Unity.
// Engine, at the bottom, is the engine's own loop: the program that hosts the scenes drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BigGustave;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// As in the engine, the object goes at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		private Vector3 localPosition;
		public Transform parent;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		// A child keeps its place beside its parent when the parent moves.
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value + parent.position * -1; }
		}
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Engine.Report("sound " + gameObject.name);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		private Vector2 force;

		public void AddForce(Vector2 force)
		{
			this.force.x += force.x;
			this.force.y += force.y;
		}

		// With a mass of 1, the frame's forces change the velocity, and the velocity moves the body.
		internal void Step()
		{
			velocity.x += force.x * Time.deltaTime;
			velocity.y += force.y * Time.deltaTime;
			force = new Vector2(0, 0);
			transform.position += new Vector3(velocity.x, velocity.y, 0) * Time.deltaTime;
		}
	}

	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Min(float a, float b) { return a < b ? a : b; }
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 point;
				do
					point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (point.x * point.x + point.y * point.y + point.z * point.z > 1);
				return point;
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }

		public static bool showCursor
		{
			set { Engine.Report(value ? "cursor shown" : "cursor hidden"); }
		}
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, F12, Keypad0, Greater, Home, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool anyKeyDown { get { return Engine.keys.Count > 0; } }
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.scenes.FindIndex(scene => scene.Key == name));
		}

		// As in the engine, the scene changes at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.nextLevel = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Report("quit");
		}
	}

	// Kept in a small file in the working folder, so that they last from one run to the next.
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		static PlayerPrefs()
		{
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
		}

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Report("log " + message);
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	// Each call is recorded as the frame draws it. The clicked button and the typed text are this frame's.
	public static class GUI
	{
		public static GUISkin skin;

		public static void Box(Rect position, string text)
		{
			Engine.drawn.Add("Box \"" + text + "\"");
		}

		public static void Label(Rect position, string text)
		{
			Engine.drawn.Add("Label \"" + text + "\"");
		}

		public static void Label(Rect position, Texture image)
		{
			Engine.drawn.Add("Label texture " + image.width + "x" + image.height);
		}

		public static bool Button(Rect position, string text)
		{
			Engine.drawn.Add("Button \"" + text + "\"");
			if (text != Engine.click)
				return false;
			Engine.click = null;
			return true;
		}

		public static string TextField(Rect position, string text)
		{
			text = Engine.typed ?? text;
			Engine.drawn.Add("TextField \"" + text + "\"");
			return text;
		}
	}

	public enum EventType { Layout, Repaint }

	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		private Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public bool LoadImage(byte[] data)
		{
			Png png = Png.Open(data, (IChunkVisitor)null);
			width = png.Width;
			height = png.Height;
			return true;
		}

		public void SetPixels(Color[] colors)
		{
			pixels = colors;
		}

		// The engine's rows run from the bottom up, a PNG's from the top down.
		public byte[] EncodeToPNG()
		{
			PngBuilder builder = PngBuilder.Create(width, height, false);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					builder.SetPixel((byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), x, height - 1 - y);
				}
			return builder.Save(null);
		}
	}

	// A stand-in for the camera device: while it plays, its frame is blank.
	public class WebCamTexture : Texture
	{
		public bool isPlaying;

		public WebCamTexture()
		{
			width = 640;
			height = 480;
		}

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public Color[] GetPixels() { return new Color[width * height]; }
	}

	// The engine's own loop, which the host program drives: the scenes in build order, the input of the
	// frame, what it drew, and what happens as it runs.
	public static class Engine
	{
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> drawn = new List<string>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static string click, typed;
		public static Action<string> Report = message => { };
		public static bool quit;
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static int nextLevel = -1;
		private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void Load(string name)
		{
			Application.LoadLevel(name);
			Open();
		}

		private static void Open()
		{
			objects.Clear();
			touching.Clear();
			Application.loadedLevel = nextLevel;
			nextLevel = -1;
			Report("scene " + scenes[Application.loadedLevel].Key);
			scenes[Application.loadedLevel].Value();
		}

		// One frame in the engine's order: Start for new scripts, Update, physics and triggers, OnGUI,
		// then what was destroyed goes and the pending scene is opened.
		public static void Frame()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = Components<MonoBehaviour>();
			foreach (MonoBehaviour script in scripts)
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (MonoBehaviour script in scripts)
				Call(script, "Update");
			List<Rigidbody2D> bodies = Components<Rigidbody2D>();
			List<Collider2D> colliders = Components<Collider2D>();
			foreach (Rigidbody2D body in bodies)
				body.Step();
			foreach (Rigidbody2D body in bodies)
			{
				Collider2D collider = body.gameObject.GetComponent<Collider2D>();
				foreach (Collider2D trigger in colliders)
					if (collider == null || !trigger.isTrigger || !collider.Overlaps(trigger))
						touching.Remove((collider, trigger));
					else if (touching.Add((collider, trigger)))
						foreach (Component script in trigger.gameObject.components)
							if (script is MonoBehaviour)
								Call(script, "OnTriggerEnter2D", collider);
			}
			// OnGUI runs once per event: a layout pass, where the frame's click and text are taken, then
			// the repaint pass, whose drawing is what the frame shows.
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
			{
				Event.current.type = type;
				drawn.Clear();
				foreach (MonoBehaviour script in scripts)
					Call(script, "OnGUI");
			}
			foreach (Object obj in destroyed)
				objects.Remove(obj as GameObject);
			destroyed.Clear();
			keys.Clear();
			click = typed = null;
			if (nextLevel >= 0)
				Open();
		}

		private static List<T> Components<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject obj in objects)
				foreach (Component component in obj.components)
					if (component is T)
						found.Add((T)component);
			return found;
		}

		// The scripts' messages are private: as the engine does, they are called by name.
		private static void Call(Component script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(script, args);
		}
	}
}
