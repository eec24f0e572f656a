using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts afresh on the level that the example builds, its first frame not yet run.</summary>
public abstract class Level
{
	protected GameObject player, bullet, camera;

	protected Level()
	{
		Host.Reset();
		Host.levels = Program.levels;
		Host.build = Program.Build;
		Application.LoadLevel(0);
		Host.Frames(1);
		player = GameObject.Find("Player");
		bullet = GameObject.Find("bullet");
		camera = GameObject.Find("Camera");
	}

	protected static GameObject Make(string name, params Type[] parts)
	{
		var made = new GameObject(name);
		foreach (var part in parts) made.AddComponent(part);
		return made;
	}

	/// <summary>What Unity's physics sends when the other object's collider enters the trigger.</summary>
	protected static void Enter(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerEnter", other.collider); }

	protected static void Press(KeyCode key) { Host.Press(key); Host.Frames(1); }

	protected static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	protected static Material Mat(string name) { return new Material(null) { name = name }; }

	protected static void Near(float expected, float actual) { Assert.Equal(expected, actual, 3); }
}
