// The start: does the engine's part, and no more, for one short run of a level built from the scripts.
// Materials, clips, shaders and textures are blank placeholders; the stand-in in stubs/ runs the frames.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>The build's levels, in order.</summary>
	public static string[] levels = { "Level0", "Level1", "Level2", "Level3", "Level4", "Level5" };

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	static Material Mat(string name) { return new Material(null) { name = name }; }
	static Texture Tex(string name) { return new Texture { name = name, width = 100, height = 100 }; }

	/// <summary>Builds a level's objects from the scripts, as the level's scene would.</summary>
	public static void Build(string level)
	{
		var player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(0, 1, 0);
		// This is the first AudioSource added, so the player's audio property and
		// GetComponent<AudioSource> return this one, not any of those the controller holds.
		player.AddComponent<AudioSource>();
		var controller = player.AddComponent<FirstPersonController>();
		controller.FallSource = player.AddComponent<AudioSource>();
		// The chained assignment puts the same Fall clip into the controller's field and into
		// FallSource's clip.
		controller.FallSource.clip = controller.Fall = Clip("Fall");
		controller.LandSource = player.AddComponent<AudioSource>();
		controller.Land = Clip("Land");
		controller.SoftLand = Clip("SoftLand");
		controller.feet = player.AddComponent<AudioSource>();
		controller.feet.clip = Clip("Footsteps");
		var shooting = player.AddComponent<FP_Shooting>();
		// The flag starts off; Main prints it again after sending the Artifact's trigger message.
		shooting.isEnabled = false;
		shooting.shootAudio = Clip("Shoot");
		shooting.teleportAudio = Clip("Teleport");
		shooting.failAudio = Clip("Fail");
		shooting.getAudio = Clip("Get");
		shooting.tremor = Clip("Tremor");

		var camera = new GameObject("Camera") { tag = "MainCamera" };
		// Parenting makes the camera's Transform.rotation the player's rotation times the camera's
		// own.
		camera.transform.parent = player.transform;
		camera.AddComponent<Camera>();
		// The camera's components are visited in the order they were added for OnRenderImage, so
		// this effect draws first and any effect added later draws on its result.
		var vortex = camera.AddComponent<VortexEffect>();
		vortex.angle = 0;
		vortex.shader = new Shader { name = "Vortex" };
		camera.AddComponent<AudioListener>();

		// Main and the tests find this single object by this exact lowercase name.
		var bullet = new GameObject("bullet");
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>();
		bullet.AddComponent<Renderer>();
		bullet.AddComponent<AudioSource>();
		var color = bullet.AddComponent<BulletColor>();
		color.purpleMat = Mat("Purple");
		color.greenMat = Mat("Green");
		color.dissipate = Clip("Dissipate");
		color.BluePass = Clip("BluePass");
		color.turnGreen = Clip("TurnGreen");
		// The GameObject constructor puts even this prefab object into the scene.
		color.particlePrefab = new GameObject("Particles");

		// Main builds its Collision messages around this object, which it finds by name.
		new GameObject("Ground") { tag = "Ground" }.AddComponent<Collider>();
		var artifact = new GameObject("Artifact");
		// Two units along z from the player's start at (0, 1, 0).
		artifact.transform.position = new Vector3(0, 1, 2);
		artifact.AddComponent<Collider>();
		var exit = new GameObject("Exit") { tag = "Exit" };
		// Twelve units along z from the player's start.
		exit.transform.position = new Vector3(0, 1, 12);
		exit.AddComponent<Collider>();

		var fader = new GameObject("SceneFader");
		fader.AddComponent<GUITexture>().color = Color.black;
		fader.AddComponent<SceneFadeInOut>();

		var menu = new GameObject("PauseMenu");
		menu.AddComponent<AudioSource>();
		var pause = menu.AddComponent<paused>();
		pause.menuSkin = new GUISkin();
		pause.confirmAudio = Clip("Confirm");
		pause.PurpleCross = Tex("PurpleCross");
		pause.GreenCross = Tex("GreenCross");
		pause.CheckBox = Tex("CheckBox");
		pause.Controls = Tex("Controls");
	}

	/// <summary>Runs frames as Unity would, its physics keeping the grounded player on the Ground.</summary>
	static void Frames(int count)
	{
		// Each pass runs one host frame, then lifts a player below y = 1 back to 1 while keeping x
		// and z: a player at (2, 0.7, 5) ends the frame at (2, 1, 5).
		for (int i = 0; i < count; i++)
		{
			Host.Frames(1);
			// The Player is found afresh each frame because a level load kills the old one and
			// builds a new one; when there is none, the lift is skipped.
			var player = GameObject.Find("Player");
			if (player && player.transform.position.y < 1) player.transform.position = new Vector3(player.transform.position.x, 1, player.transform.position.z);
		}
	}

	static void Main()
	{
		Host.levels = levels;
		Host.build = Build;
		// The call only marks the load as pending. The frame below runs on the empty scene and
		// loads at its end, calling Build with "Level0", so the built objects get Awake and Start
		// in the following frame.
		Application.LoadLevel(0);
		Host.Frames(1);
		Console.WriteLine("loaded " + Application.loadedLevelName);

		var player = GameObject.Find("Player");
		var bullet = GameObject.Find("bullet");
		// Set by hand, as Unity's physics would report contact with the Ground.
		player.GetComponent<CharacterController>().isGrounded = true;
		// Forward is held for four frames of 0.02 s each, 0.08 s of game time, and then set back
		// to 0.
		Host.SetAxis("Vertical", 1);
		Frames(4);
		Host.SetAxis("Vertical", 0);
		// The trigger message is sent directly, as the physics would send it when the player
		// reaches the Artifact.
		player.SendMessage("OnTriggerEnter", GameObject.Find("Artifact").collider);
		Frames(1);
		Console.WriteLine("walked into the Artifact at " + player.transform.position + ": shooting enabled " + player.GetComponent<FP_Shooting>().isEnabled);

		// Fire1 counts as pressed for the next frame only; it stays held because nothing releases
		// it.
		Host.Press("Fire1");
		Frames(1);
		Console.WriteLine("shot: bullet at " + bullet.transform.position + ", velocity " + bullet.rigidbody.velocity);

		// Unity's physics: the bullet lands on the Ground and comes to rest there.
		bullet.transform.position = new Vector3(3, 0.1f, 8);
		bullet.rigidbody.velocity = new Vector3(0, 0, 0);
		var ground = new Collision { gameObject = GameObject.Find("Ground") };
		bullet.SendMessage("OnCollisionEnter", ground);
		// The loop runs from 0 to 50 inclusive: 51 OnCollisionStay messages, each followed by one
		// frame, 1.02 s in all.
		for (int i = 0; i <= 50; i++)
		{
			bullet.SendMessage("OnCollisionStay", ground);
			Frames(1);
		}
		Console.WriteLine("bullet rests at " + bullet.transform.position + ", " + (bullet.GetComponent<BulletColor>().isActive ? "green" : "purple"));

		Host.Press("Fire2");
		// Twenty frames of 0.02 s each.
		Frames(20);
		Console.WriteLine("teleported: player at " + player.transform.position + ", bullet at " + bullet.transform.position);

		Host.Press(KeyCode.Escape);
		Frames(1);
		// GUI.drawn holds only the latest frame's OnGUI controls; controls with no text, such as
		// images, are left out.
		Console.WriteLine("paused, the menu reads: " + string.Join(" | ", GUI.drawn.Where(d => !string.IsNullOrEmpty(d.text)).Select(d => d.text)));
		var resume = GUI.drawn.First(d => d.text == "Resume Game").rect;
		// Only the next frame's OnGUI sees the click, and it is cleared after that frame.
		Host.Click(resume.x + 1, resume.y + 1);
		Frames(1);
		Console.WriteLine("resumed: timeScale " + Time.timeScale);

		player.SendMessage("OnTriggerEnter", GameObject.Find("Exit").collider);
		Frames(1);
		Console.WriteLine("walked into the Exit: level " + Application.loadedLevel + " (" + Application.loadedLevelName + ") loaded");
	}
}
