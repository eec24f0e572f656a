// Stand-in for the Unity engine, written from what src/ calls: the components and assets that the
// scripts use. No renderer, physics solver or sound output stands behind them. Not Unity; see README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = new Color(1, 1, 1, 1);
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Vector2> vectors = new Dictionary<string, Vector2>();

		public Material(Shader shader) { this.shader = shader; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { return floats.GetValueOrDefault(propertyName); }
		public void SetVector(string propertyName, Vector2 value) { vectors[propertyName] = value; }
		public Vector2 GetVector(string propertyName) { return vectors.GetValueOrDefault(propertyName); }
	}

	public class Shader : Object { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float drag;

		/// <summary>An impulse on a mass of 1: the force is added to the velocity.</summary>
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
	}

	public enum ForceMode { Impulse }

	/// <summary>Moves by what it is told; isGrounded is the host's to set, as Unity's physics would.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded;
		public Vector3 velocity;

		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			velocity = motion / Time.deltaTime;
		}
	}

	/// <summary>Plays nothing aloud: keeps the clips it has played, in order, for the host to read.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		public bool isPlaying;
		public List<AudioClip> played = new List<AudioClip>();

		public void Play() { isPlaying = true; played.Add(clip); }
		public void Stop() { isPlaying = false; Host.timers.RemoveAll(t => t.owner == this); }
		public void PlayDelayed(float delay) { Host.Later(this, delay, Play); }
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public class AudioClip : Object { }

	public class AudioListener : Behaviour { }

	public class GUISkin : Object { }

	public class Texture : Object
	{
		public int width, height;
	}

	/// <summary>Holds no pixels: the image it was drawn from and the material that drew it.</summary>
	public class RenderTexture : Texture
	{
		public RenderTexture source;
		public Material material;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Host.scene.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
	}

	public enum KeyCode { E, L, Escape, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public class AddComponentMenu : Attribute
	{
		public string menuName;
		public AddComponentMenu(string menuName) { this.menuName = menuName; }
	}

	public class ExecuteInEditMode : Attribute { }
}
