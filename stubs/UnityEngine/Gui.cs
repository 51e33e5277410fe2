// Stand-in for the Unity engine, not the engine: the immediate-mode GUI (recorded, not drawn),
// input set by the host, screen, time, resources read from files and PlayerPrefs in memory.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width, height;
		public static readonly Texture2D whiteTexture = new Texture2D { name = "white", width = 4, height = 4 };
	}

	public class Font : Object { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
		public Font font;
	}

	/// <summary>Records each call in Host.drawn; Button returns false, since the scripts read
	/// touches themselves.</summary>
	public static class GUI
	{
		public static Color color = Color.white;
		internal static float angle;
		static void Record(string what, Rect position) => Host.drawn.Add((what, position, color, angle));
		public static bool Button(Rect position, string text, GUIStyle style) { Record(text, position); return false; }
		public static void Label(Rect position, string text, GUIStyle style) => Record(text, position);
		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode) => Record(image?.name, position);
		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => Record(image?.name, position);
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	/// <summary>The host sets touches and keys for one frame at a time.</summary>
	public static class Input
	{
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Screen
	{
		public static int width = 1024, height = 640;
	}

	public static class Time
	{
		public static float deltaTime => 1f / 60;
	}

	/// <summary>Reads the Resources folder beside the program: name.png is a Texture2D sized from
	/// its header, name.wav an AudioClip; a missing file gives null.</summary>
	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (systemTypeInstance != typeof(AudioClip) && File.Exists(file + ".png"))
			{
				byte[] header = new byte[24];
				using (var s = File.OpenRead(file + ".png")) s.ReadExactly(header);
				return new Texture2D { name = path, width = BigEndian(header, 16), height = BigEndian(header, 20) };
			}
			return File.Exists(file + ".wav") ? new AudioClip { name = path } : null;
		}
		static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}
}
