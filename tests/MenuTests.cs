/*
 * xUnit tests drive menu buttons, the pause menu and the camera's image effects on the level that
 * Program.Build makes, using frames, clicks and sent messages, then check GUI.drawn, the audio
 * record, Time and Application. A click reaches only the next frame's OnGUI, and GUI.drawn keeps
 * only the latest frame's controls. For that reason the helpers click on rectangles from the last
 * frame drawn, then run a further frame so the screen the click leads to is what the checks see.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Level
{
	/// <summary>Clicks the middle of the control drawn last with that text, then lets the next frame draw.</summary>
	static void Click(string text)
	{
		// Takes the rectangle from the latest frame's controls; with no control of that text, Last
		// throws and the test fails.
		var rect = GUI.drawn.Last(d => d.text == text).rect;
		Host.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
		// The first frame's OnGUI acts on the click, and any level load happens at that frame's
		// end; the second frame draws the resulting screen.
		Host.Frames(2);
	}

	static bool Drawn(string text) { return GUI.drawn.Any(d => d.text == text); }

	/// <summary>
	/// Returns the name of the first image drawn, or null when the frame drew no image.
	/// </summary>
	static string Crosshair() { return GUI.drawn.Select(d => d.image).FirstOrDefault(i => i != null)?.name; }

	MenuButton MenuButton(string name)
	{
		var button = (MenuButton)Make(name, typeof(Renderer), typeof(AudioSource)).AddComponent(typeof(MenuButton));
		// A new Material's colour is white (1, 1, 1, 1), the colour OnMouseExit is checked to
		// restore.
		button.renderer.material = Mat("Plate");
		button.hoverSound = Clip("Hover");
		button.clickSound = Clip("Click");
		return button;
	}

	[Fact]
	public void MenuButtonHoversThenLoadsOrQuitsHalfASecondAfterTheClick()
	{
		var start = MenuButton("Start");
		start.levelToLoad = "Level2";
		start.hoverColor = new Color(1, 0, 0, 1);
		// One frame lets the button's Awake and Start run before any message reaches it.
		Host.Frames(1);
		start.gameObject.SendMessage("OnMouseEnter");
		Assert.Equal(start.hoverColor, start.renderer.material.color);
		start.gameObject.SendMessage("OnMouseExit");
		Assert.Equal(new Color(1, 1, 1, 1), start.renderer.material.color);
		start.gameObject.SendMessage("OnMouseUp");
		Assert.Equal(new[] { start.hoverSound, start.clickSound }, start.audio.played);
		// The mouse-up comes at 0.04 s, so the load is due at 0.54 s. After 24 frames Time.time is
		// 0.52 and nothing has loaded; the 25th frame reaches 0.54, fires the timer and loads at
		// the frame's end.
		Host.Frames(24);
		Assert.Equal(0, Application.loadedLevel);
		Host.Frames(1);
		Assert.Equal("Level2", Application.loadedLevelName);

		var quit = MenuButton("Quit");
		quit.Quit = true;
		Host.Frames(1);
		quit.gameObject.SendMessage("OnMouseUp");
		var time = Time.time;
		// Frames stops as soon as quit is set, so Time.time ends at the click time plus 0.5 s, not
		// 2 s later.
		Host.Frames(100);
		Assert.True(Host.quit);
		Near(time + 0.5f, Time.time);
	}

	[Fact]
	public void EscapePausesAndResumeAndRestartGoOn()
	{
		var shooting = player.GetComponent<FP_Shooting>();
		Host.Frames(1);
		// No crosshair is drawn while shooting is off; purple appears once it is on, and green
		// once the bullet is active.
		Assert.Null(Crosshair());
		shooting.isEnabled = true;
		Host.Frames(1);
		Assert.Equal("PurpleCross", Crosshair());
		bullet.GetComponent<BulletColor>().isActive = true;
		Host.Frames(1);
		Assert.Equal("GreenCross", Crosshair());

		Host.Press(KeyCode.Escape);
		Host.Frames(1);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Screen.showCursor && !Screen.lockCursor);
		Assert.False(shooting.enabled || player.GetComponent<FirstPersonController>().enabled);
		Assert.True(Drawn("<b>Pause</b>"));
		Assert.Null(Crosshair());
		var time = Time.time;
		Host.Frames(2);
		// With timeScale 0, deltaTime is 0, so two frames leave Time.time unchanged.
		Assert.Equal(time, Time.time);

		Click("Resume Game");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(shooting.enabled);
		Assert.False(Drawn("Resume Game"));

		Host.Press(KeyCode.Escape);
		Host.Frames(1);
		Click("Restart Level");
		Assert.Equal("Level0", Application.loadedLevelName);
		// The restart rebuilds the level, so Find returns a new Player and timeScale is back to 1.
		Assert.NotSame(player, GameObject.Find("Player"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseMenuScreensHowToPlayOptionsAndQuit()
	{
		var controller = player.GetComponent<FirstPersonController>();
		Host.Press(KeyCode.Escape);
		Host.Frames(1);
		Click("How to Play");
		Assert.Contains(GUI.drawn, d => d.image != null && d.image.name == "Controls");
		Click("Back");
		Assert.True(Drawn("Resume Game"));

		Click("Options");
		// The slider is the only control drawn with neither text nor image.
		var slider = GUI.drawn.Single(d => d.text == null && d.image == null).rect;
		// HorizontalSlider returns leftValue plus 14.5/19 of the range, as the click falls 14.5/19
		// of the way across.
		Host.Click(slider.x + slider.width * 14.5f / 19, slider.y + 1);
		Host.Frames(2);
		Click("<size=20>Invert Axis</size>");
		Assert.True(Drawn("15"));
		Click("Back");
		// Back discards the changes, so sensitivity and inversion keep their old values until
		// Options is reopened and Apply is clicked.
		Assert.Equal(5f, controller.rotSensitivity);
		Assert.False(controller.inverted);
		Click("Options");
		Click("Apply");
		Near(7.75f, controller.rotSensitivity);
		Assert.True(controller.inverted);

		Click("Back");
		Click("Quit Game");
		Assert.True(Drawn("Are you sure?"));
		Click("No");
		Assert.True(Drawn("Resume Game"));
		Click("Quit Game");
		Click("Yes");
		Assert.True(Host.quit);
	}

	[Fact]
	public void ImageEffectsDrawEachFrameThroughTheirMaterials()
	{
		// With the Vortex from Build, the camera runs three effects: Vortex, Sepia, Twirl. Each
		// effect's destination becomes the next one's source, so Host.image comes from Twirl, its
		// source from Sepia, the source before that from Vortex, and the first texture has no
		// material.
		var sepia = camera.AddComponent<SepiaToneEffect>();
		sepia.shader = new Shader { name = "Sepia" };
		var twirl = camera.AddComponent<TwirlEffect>();
		twirl.shader = new Shader { name = "Twirl" };
		twirl.angle = 30;
		Host.Frames(1);
		var image = Host.image;
		Assert.Equal("Twirl", image.material.shader.name);
		Assert.Equal(30f, image.material.GetFloat("_Angle"));
		Assert.Equal(twirl.center, image.material.GetVector("_Center"));
		Assert.Equal(twirl.radius, image.material.GetVector("_Radius"));
		Assert.Equal("Sepia", image.source.material.shader.name);
		var vortex = image.source.source.material;
		Assert.Equal("Vortex", vortex.shader.name);
		Assert.Equal(0f, vortex.GetFloat("_Angle"));
		Assert.Equal(new Vector2(0.4f, 0.4f), vortex.GetVector("_Radius"));
		Assert.Null(image.source.source.source.material);

		Host.Frames(1);
		// ImageEffectBase makes its material once, so the next frame reuses the same one.
		Assert.Same(image.material, Host.image.material);
		twirl.enabled = false;
		// A disabled effect is skipped, so the last image now comes from Sepia.
		Host.Frames(1);
		Assert.Equal("Sepia", Host.image.material.shader.name);
	}
}
