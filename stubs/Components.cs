// Stand-in for Unity's built-in components and assets (renderers, colliders, animator, audio,
// camera, textures, sprites, materials) and its Time, Input, Debug, Application and PlayerPrefs.
// Nothing is drawn or heard: textures keep real pixels, audio keeps its state and prints a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		Material own;
		/// <summary>
		/// Gives a new blank Material on first read; Unity returns a copy of the shared material.
		/// </summary>
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	// Overlaps are tested on the transform position and size, in x and y.
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		/// <summary>
		/// Ignores the transform's scale and rotation; Unity's bounds follow the collider shape and
		/// the transform.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
	}

	public class ParticleSystem : Component { }

	public struct Particle
	{
		public Color color;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> ints = new Dictionary<string, int>();
		public float speed = 1;
		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		internal override Component Copy()
		{
			Animator a = (Animator)base.Copy();
			a.ints = new Dictionary<string, int>(ints);
			return a;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Pause or Stop, with a clip or without one; Unity sets it
		/// false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip != null) Console.WriteLine("[sound] " + clip.name);
		}
	}

	// One world unit is one screen unit.
	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		readonly Color[] pixels;
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		/// <summary>
		/// Out-of-range coordinates throw or read another row; Unity clamps or repeats them by the
		/// wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void SetPixel(int x, int y, Color c)
		{
			if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c;
		}
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel)
		{
			Check(x, y, blockWidth, blockHeight);
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel)
		{
			Check(x, y, blockWidth, blockHeight);
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
		}

		void Check(int x, int y, int w, int h)
		{
			if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > width || y + h > height)
				throw new ArgumentException("Texture rectangle is out of bounds");
		}

		/// <summary>
		/// Empty, because pixels show at once here; Unity uploads changes only on Apply.
		/// </summary>
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name };
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static bool held;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		internal static string pendingName;
		internal static int pendingIndex = -1;
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(string name) { pendingName = name; pendingIndex = -1; }
		public static void LoadLevel(int index) { pendingName = null; pendingIndex = index; }
		public static void OpenURL(string url) { Console.WriteLine("[open] " + url); }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		/// <summary>
		/// Values stay in memory and Host.Reset clears them; Unity writes them to disk.
		/// </summary>
		public static void Save() { }
	}
}
