// Stand-in for the Unity engine: the host side, through which the example and the tests do what the
// engine and its devices would: keep the scene, step frames, press keys and click, load levels.
// Contacts and mouse-over are delivered with GameObject.SendMessage, as Unity's physics would. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>One frame's unscaled time, in seconds; also the physics step.</summary>
		public const float frameTime = 0.02f;

		public static List<GameObject> scene = new List<GameObject>();
		/// <summary>The build's level names, in order.</summary>
		public static string[] levels = new string[0];
		/// <summary>Builds the objects of the named level, when a level loads.</summary>
		public static Action<string> build;
		/// <summary>Set by Application.Quit: Frames stops.</summary>
		public static bool quit;
		/// <summary>The latest frame's image from the main camera, after its image effects.</summary>
		public static RenderTexture image;

		internal static List<(float due, Object owner, Action act)> timers = new List<(float, Object, Action)>();
		internal static List<Object> doomed = new List<Object>();
		internal static int? load;
		static float physicsSteps;

		/// <summary>Clears the scene and all static state, so that a run starts afresh.</summary>
		public static void Reset()
		{
			scene.Clear(); timers.Clear(); doomed.Clear();
			levels = new string[0]; build = null; quit = false; image = null; load = null; physicsSteps = 0;
			Input.held.Clear(); Input.pressed.Clear(); Input.axes.Clear();
			Time.timeScale = 1; Time.time = 0; Time.realtimeSinceStartup = 0;
			Screen.showCursor = true; Screen.lockCursor = false;
			Application.loadedLevel = 0; Application.loadedLevelName = null;
			Physics.ignored.Clear();
			GUI.skin = null; GUI.drawn.Clear(); GUI.click = null;
		}

		public static void Press(string keyOrButton) { Input.held.Add(keyOrButton); Input.pressed.Add(keyOrButton); }
		public static void Press(KeyCode key) { Press(key.ToString()); }
		public static void Release(string keyOrButton) { Input.held.Remove(keyOrButton); }
		public static void Release(KeyCode key) { Release(key.ToString()); }
		public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
		/// <summary>A mouse click at a point of the screen, in GUI coordinates, for the next frame's OnGUI.</summary>
		public static void Click(float x, float y) { GUI.click = new Vector2(x, y); }

		/// <summary>Runs that many frames, fewer if the game quits.</summary>
		public static void Frames(int count = 1)
		{
			for (int i = 0; i < count && !quit; i++) Frame();
		}

		static void Frame()
		{
			var fresh = Behaviours().Where(b => !b.started).ToList();
			foreach (var b in fresh) Call(b, "Awake");
			foreach (var b in fresh) { b.started = true; Call(b, "Start"); }

			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += frameTime;
			for (physicsSteps += Time.timeScale; physicsSteps >= 1; physicsSteps--) Each(Behaviours(), "FixedUpdate");
			Each(Behaviours(), "Update");
			foreach (var timer in timers.Where(t => t.due <= Time.time + 0.0001f).ToList())
			{
				timers.Remove(timer);
				if (timer.owner) timer.act();
			}

			var camera = Camera.main;
			if (camera)
			{
				image = new RenderTexture();
				foreach (var effect in camera.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					var destination = new RenderTexture();
					if (effect.enabled && Call(effect, "OnRenderImage", image, destination)) image = destination;
				}
			}
			GUI.drawn.Clear();
			Each(Behaviours(), "OnGUI");

			foreach (var obj in doomed) Kill(obj);
			doomed.Clear();
			if (load.HasValue)
			{
				scene.ToList().ForEach(Kill);
				Application.loadedLevel = load.Value;
				Application.loadedLevelName = levels[load.Value];
				load = null;
				if (build != null) build(Application.loadedLevelName);
			}
			Input.pressed.Clear();
			GUI.click = null;
		}

		static List<MonoBehaviour> Behaviours() { return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		static void Each(List<MonoBehaviour> behaviours, string methodName)
		{
			foreach (var b in behaviours) if (b.enabled && b) Call(b, methodName);
		}

		static void Kill(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component part) part.gameObject.components.Remove(part);
			if (obj is GameObject gameObject)
			{
				scene.Remove(gameObject);
				gameObject.components.ForEach(c => c.destroyed = true);
			}
		}

		internal static void Later(Object owner, float delay, Action act) { timers.Add((Time.time + delay, owner, act)); }

		/// <summary>Calls the method by name, whatever its access, as Unity does; false where there is none.</summary>
		internal static bool Call(MonoBehaviour target, string methodName, params object[] args)
		{
			var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
			return true;
		}
	}
}
