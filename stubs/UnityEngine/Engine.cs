// Stand-in for the Unity engine, written from what src/ calls: its static services (time, input,
// screen, levels, physics settings, immediate-mode GUI and blits). The host sets what Unity's devices
// and window would. Not Unity; see README.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>Scaled game time, in seconds since the host started.</summary>
		public static float time;
		/// <summary>Unscaled: runs on while timeScale is 0.</summary>
		public static float realtimeSinceStartup;
		public static float deltaTime { get { return Host.frameTime * timeScale; } }
	}

	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> pressed = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		/// <summary>True only in the first frame of a press.</summary>
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key.ToString()); }
		public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }
		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
		public static bool showCursor = true, lockCursor;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) { Host.load = index; }
		public static void LoadLevel(string name) { Host.load = Array.IndexOf(Host.levels, name); }
		public static void Quit() { Host.quit = true; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider collider1, Collider collider2) { ignored.Add((collider1, collider2)); ignored.Add((collider2, collider1)); }
		public static bool GetIgnoreCollision(Collider collider1, Collider collider2) { return ignored.Contains((collider1, collider2)); }
	}

	/// <summary>Draws nothing: keeps what the latest frame drew, and answers the host's click.</summary>
	public static class GUI
	{
		public class Drawn
		{
			public Rect rect;
			public string text;
			public Texture image;
		}

		public static GUISkin skin;
		public static List<Drawn> drawn = new List<Drawn>();
		internal static Vector2? click;

		/// <summary>Keeps the control and tells whether this frame's click fell inside it.</summary>
		static bool Draw(Rect position, string text, Texture image = null)
		{
			drawn.Add(new Drawn { rect = position, text = text, image = image });
			return click.HasValue && position.Contains(click.Value);
		}

		public static void Box(Rect position, string text) { Draw(position, text); }
		public static void Label(Rect position, string text) { Draw(position, text); }
		public static void Label(Rect position, Texture image) { Draw(position, null, image); }
		public static bool Button(Rect position, string text) { return Draw(position, text); }
		public static bool Toggle(Rect position, bool value, string text) { return Draw(position, text) ? !value : value; }

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			return Draw(position, null) ? Mathf.Lerp(leftValue, rightValue, (click.Value.x - position.x) / position.width) : value;
		}
	}

	public static class Graphics
	{
		/// <summary>The destination takes the source as drawn through the material: no pixels, only the two.</summary>
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { dest.source = source; dest.material = mat; }
	}
}
