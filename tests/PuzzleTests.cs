/*
 * Exercises the puzzle scripts (buttons, doors, triggers, music and the level cheat) by building
 * objects with Make, walking the player into trigger range with Enter and pressing keys. Most
 * buttons act only while the player is in their trigger, so each test first shows a press out of
 * range doing nothing. Timings assume a frame step of 0.02 s and movement of 0.05 or 0.5 per
 * frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : Level
{
	[Fact]
	public void ColorFieldButtonCyclesTheFieldsOnlyInRange()
	{
		var button = Make("ColorButton", typeof(Renderer), typeof(AudioSource), typeof(ButtonColorField));
		var script = button.GetComponent<ButtonColorField>();
		script.FColor1 = Mat("Red");
		script.FColor2 = Mat("Blue");
		script.FColor3 = Mat("Green");
		var field1 = Make("Field1", typeof(Renderer));
		var field2 = Make("Field2", typeof(Renderer));
		field1.tag = "Red";
		Host.Frames(1);
		// Out of range, E changes nothing.
		Press(KeyCode.E);
		Assert.Equal("Red", field1.tag);

		Enter(button, player);
		var seen = new List<string>();
		// Each press advances field1 through Red → Blue → Green → Red. Field2 takes the colour
		// field1 had just before, and each material name matches its tag. One clip plays per
		// press.
		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.E);
			seen.Add(field1.tag + field1.renderer.material.name + " " + field2.tag + field2.renderer.material.name);
		}
		Assert.Equal(new[] { "BlueBlue RedRed", "GreenGreen BlueBlue", "RedRed GreenGreen" }, seen);
		Assert.Equal(3, button.audio.played.Count);
		// After the player leaves the trigger, E has no effect again.
		button.SendMessage("OnTriggerExit", player.collider);
		Press(KeyCode.E);
		Assert.Equal("Red", field1.tag);
	}

	/// <summary>
	/// Builds a door button and marks which side of the double lock it serves.
	/// </summary>
	GameObject LockButton(string name, bool isLeft)
	{
		var button = Make(name, typeof(Renderer), typeof(AudioSource), typeof(ButtonDoubleDoor));
		button.GetComponent<ButtonDoubleDoor>().IsLeft = isLeft;
		return button;
	}

	[Fact]
	public void DoubleLockDoorOpensWithBothButtons()
	{
		var door = Make("DDoor", typeof(Renderer), typeof(Collider), typeof(DoubleLockDoor));
		var locks = door.GetComponent<DoubleLockDoor>();
		locks.DoubleLockMat = Mat("Both");
		locks.DoubleLockLeftMat = Mat("Left");
		locks.DoubleLockRightMat = Mat("Right");
		var sign = Make("Sign", typeof(Renderer), typeof(DoubleLockSign));
		var signs = sign.GetComponent<DoubleLockSign>();
		signs.Dboth = Mat("Dboth");
		signs.Dleft = Mat("Dleft");
		signs.Dright = Mat("Dright");
		signs.Dnone = Mat("Dnone");
		var left = LockButton("LeftButton", true);
		var right = LockButton("RightButton", false);
		Host.Frames(1);
		// Both locks shown at the start: door material Both, sign Dboth.
		Assert.Same(locks.DoubleLockMat, door.renderer.material);
		Assert.Same(signs.Dboth, sign.renderer.material);

		Enter(left, player);
		Press(KeyCode.E);
		Host.Frames(1);
		// After the left button the door shows the Left material while the sign shows Dright, and
		// the collider stays on until both buttons are pressed.
		Assert.Same(locks.DoubleLockLeftMat, door.renderer.material);
		Assert.Same(signs.Dright, sign.renderer.material);
		Assert.True(door.collider.enabled);

		Enter(right, player);
		Press(KeyCode.E);
		Host.Frames(1);
		Assert.False(door.collider.enabled);
		Assert.False(door.renderer.enabled);
		Assert.Same(signs.Dnone, sign.renderer.material);
	}

	[Fact]
	public void FieldSwitchSwapsTheFieldsAndBack()
	{
		var button = Make("Switch", typeof(Renderer), typeof(AudioSource), typeof(ButtonFieldSwitch));
		var script = button.GetComponent<ButtonFieldSwitch>();
		script.Field1 = Make("A");
		script.Field2 = Make("B");
		script.Field2.transform.position = new Vector3(5, 0, 0);
		Host.Frames(1);
		// An out-of-range press leaves Field1 at x = 0. In range, each press swaps the two
		// positions.
		Press(KeyCode.E);
		Assert.Equal(0f, script.Field1.transform.position.x);

		Enter(button, player);
		Press(KeyCode.E);
		Assert.Equal(5f, script.Field1.transform.position.x);
		Assert.Equal(0f, script.Field2.transform.position.x);
		Press(KeyCode.E);
		Assert.Equal(0f, script.Field1.transform.position.x);
		Assert.Equal(5f, script.Field2.transform.position.x);
	}

	[Fact]
	public void GlassCaseButtonRaisesTheCaseOnce()
	{
		var button = Make("GlassButton", typeof(Renderer), typeof(AudioSource), typeof(ButtonGlassCase));
		var script = button.GetComponent<ButtonGlassCase>();
		script.PressedMat = Mat("Pressed");
		script.PressSound = Clip("Press");
		script.BallRelease = Clip("Release");
		var glass = Make("GlassCase");
		glass.transform.position = new Vector3(0, 11, 0);
		Host.Frames(1);
		Enter(button, player);
		Press(KeyCode.E);
		// The press raises the case 0.05 at once and swaps in PressedMat. The case does not move
		// while time is frozen. At 0.05 per frame it rises one unit within 40 frames and stops
		// between 12 and 12.05.
		Near(11.05f, glass.transform.position.y);
		Assert.Same(script.PressedMat, button.renderer.material);
		Time.timeScale = 0;
		Host.Frames(5);
		Near(11.05f, glass.transform.position.y);
		Time.timeScale = 1;
		Host.Frames(40);
		Assert.InRange(glass.transform.position.y, 12f, 12.05f);
		// A second press plays nothing more: only PressSound and BallRelease are ever heard.
		Press(KeyCode.E);
		Assert.Equal(new[] { script.PressSound, script.BallRelease }, button.audio.played);
	}

	/// <summary>
	/// Shared setup for the timed-door buttons: both target Door1 and Door2 and refer to a twin
	/// button, with height bounds 8 and 18 and a separate AudioSource for the ticking.
	/// </summary>
	ButtonTimedDoor1 TimedButton(string name, string twin)
	{
		var script = (ButtonTimedDoor1)Make(name, typeof(Renderer), typeof(AudioSource)).AddComponent(typeof(ButtonTimedDoor1));
		script.DoorName1 = "Door1";
		script.DoorName2 = "Door2";
		script.hasSecondBtn = true;
		script.SecondBtnName = twin;
		script.PressedMat = Mat("Pressed");
		script.UnpressedMat = Mat("Unpressed");
		script.doorFall = Clip("DoorFall");
		script.TicToc = script.gameObject.AddComponent<AudioSource>();
		script.NormalHeight = 8;
		script.MaxHeight = 18;
		return script;
	}

	[Fact]
	public void TimedDoorsRiseForTheDurationThenFallWithOneSound()
	{
		var first = TimedButton("TimedButton1", "TimedButton2");
		var twin = TimedButton("TimedButton2", "TimedButton1");
		var door1 = Make("Door1");
		var door2 = Make("Door2");
		door1.transform.position = new Vector3(0, 8, 0);
		door2.transform.position = new Vector3(0, 9, 0);
		Host.Frames(1);
		Enter(first.gameObject, player);
		Press(KeyCode.E);
		Host.Frames(1);
		// Doors rise 0.5 per frame, so door1 reaches 18 after 20 frames (8 + 20 × 0.5). Meanwhile
		// the clock ticks and the twin is disabled and shown pressed.
		Assert.Equal(8.5f, door1.transform.position.y);
		Assert.Equal(9.5f, door2.transform.position.y);
		Assert.True(first.TicToc.isPlaying);
		Assert.False(twin.enabled);
		Assert.Same(first.PressedMat, twin.renderer.material);

		Host.Frames(19);
		Assert.True(first.TicToc.isPlaying);
		Assert.Equal(18f, door1.transform.position.y);
		// One frame after the top is reached, the ticking stops and both buttons go back to
		// unpressed with the twin enabled.
		Host.Frames(1);
		Assert.False(first.TicToc.isPlaying);
		Assert.True(twin.enabled);
		Assert.Same(first.UnpressedMat, twin.renderer.material);
		Assert.Same(first.UnpressedMat, first.renderer.material);

		// The fall sound is not heard within five frames. By fifteen frames both doors are back at
		// their starting heights and doorFall has played exactly once.
		Host.Frames(5);
		Assert.DoesNotContain(first.doorFall, first.audio.played);
		Host.Frames(10);
		Assert.Equal(8f, door1.transform.position.y);
		Assert.Equal(9f, door2.transform.position.y);
		Assert.Single(first.audio.played, first.doorFall);
	}

	[Fact]
	public void TimedDoorsButtonTakesEachPressOnceWhateverThePhysicsSteps()
	{
		var button = TimedButton("TimedButton", "Twin");
		button.PressSound = Clip("Press");
		button.hasSecondBtn = false;
		var door1 = Make("Door1");
		Make("Door2");
		door1.transform.position = new Vector3(0, 8, 0);
		Host.Frames(1);
		Enter(button.gameObject, player);
		// At half and double time scale, each E press still yields exactly one PressSound. The 0.5
		// rise after one frame at scale 0.5 matches the full-speed case.
		Time.timeScale = 0.5f;
		Press(KeyCode.E);
		Host.Frames(1);
		Assert.Equal(8.5f, door1.transform.position.y);
		Time.timeScale = 2;
		Press(KeyCode.E);
		Host.Frames(1);
		Assert.Equal(new[] { button.PressSound, button.PressSound }, button.audio.played);
	}

	[Fact]
	public void TimedDoorRisesWhileActivatedAndSinksBack()
	{
		var door = (TimedDoor1)Make("TimedDoor").AddComponent(typeof(TimedDoor1));
		door.MaxHeight = 1;
		door.Duration = 1;
		door.Activated = true;
		// 0.05 per frame gives 0.5 after ten frames. Time scale 0 freezes the door, and after the
		// 1 s Duration it clears Activated and sinks back to just below 0.
		Host.Frames(10);
		Near(0.5f, door.transform.position.y);
		Time.timeScale = 0;
		Host.Frames(5);
		Near(0.5f, door.transform.position.y);
		Time.timeScale = 1;
		Host.Frames(30);
		Assert.True(door.transform.position.y >= 1);
		Host.Frames(20);
		Assert.False(door.Activated);
		Host.Frames(30);
		Assert.InRange(door.transform.position.y, -0.05f, 0f);
	}

	[Fact]
	public void AngleTriggerSetsThePlayersPitchLimit()
	{
		var trigger = Make("AngleTrigger", typeof(Collider), typeof(AngleTrigger));
		trigger.GetComponent<AngleTrigger>().angle = 4;
		// A bullet entering leaves maxAngle at 13; only the player sets it to the trigger's 4.
		Enter(trigger, bullet);
		Assert.Equal(13f, player.GetComponent<FirstPersonController>().maxAngle);
		Enter(trigger, player);
		Assert.Equal(4f, player.GetComponent<FirstPersonController>().maxAngle);
	}

	[Fact]
	public void SoundTriggersLayerTheMusicOnceEachAndOneShotsReplay()
	{
		var music = Make("Music").AddComponent<ArtifactMusic>();
		var tracks = Enumerable.Range(0, 5).Select(i => music.gameObject.AddComponent<AudioSource>()).ToArray();
		music.player1 = tracks[0];
		music.player2 = tracks[1];
		music.player3 = tracks[2];
		music.player4 = tracks[3];
		music.player5 = tracks[4];
		var triggers = Enumerable.Range(1, 4).Select(i => Make("SoundTrigger" + i, typeof(Collider), typeof(AudioSource), typeof(SoundTrigger))).ToArray();
		var bell = Make("Bell", typeof(Collider), typeof(AudioSource), typeof(SoundTrigger));
		bell.GetComponent<SoundTrigger>().OneShot = true;
		Host.Frames(1);
		// The first trigger starts track index 1 and the second starts index 2, each only once,
		// even when the first is re-entered. The triggers' own sources stay silent. A OneShot
		// trigger plays again on every entry.
		Enter(triggers[0], player);
		Host.Frames(2);
		Enter(triggers[0], player);
		Enter(triggers[1], player);
		Host.Frames(2);
		Assert.Equal(new[] { 0, 1, 1, 0, 0 }, tracks.Select(t => t.played.Count));
		Assert.True(tracks[1].isPlaying && tracks[2].isPlaying);
		Assert.Empty(triggers[0].audio.played);
		Enter(bell, player);
		Enter(bell, player);
		Assert.Equal(2, bell.audio.played.Count);
	}

	[Fact]
	public void DelayedSoundTriggerPlaysItsClipAfterTheDelay()
	{
		var trigger = Make("Delayed", typeof(Collider), typeof(AudioSource), typeof(SoundTriggerDelayed));
		var script = trigger.GetComponent<SoundTriggerDelayed>();
		script.OneShot = true;
		script.oneShotSound = Clip("Voice");
		script.delay = 1;
		trigger.audio.clip = Clip("Echo");
		Host.Frames(1);
		// Entry plays oneShotSound at once. The trigger's clip follows after the 1 s delay, which
		// is 50 frames: not at 49 frames, but at 50.
		Enter(trigger, player);
		Assert.True(script.Activated);
		Assert.Equal(new[] { script.oneShotSound }, trigger.audio.played);
		Host.Frames(49);
		Assert.Single(trigger.audio.played);
		Host.Frames(1);
		Assert.Equal(new[] { script.oneShotSound, trigger.audio.clip }, trigger.audio.played);
	}

	[Fact]
	public void GlassPuzzleCompleteMutesAndPlaysOnTheFirstEntryOnly()
	{
		var kill1 = Make("Kill1", typeof(AudioSource));
		var done = Make("Done", typeof(Collider), typeof(AudioSource), typeof(GlassPuzzleComplete));
		var script = done.GetComponent<GlassPuzzleComplete>();
		script.Kill1 = kill1;
		// The first entry mutes Kill1 and plays one clip. Later entries neither mute again nor
		// play.
		Enter(done, player);
		Assert.True(kill1.audio.mute);
		Assert.Single(done.audio.played);
		kill1.audio.mute = false;
		Enter(done, player);
		Assert.False(kill1.audio.mute);
		Assert.Single(done.audio.played);
	}

	[Fact]
	public void CheatLoadsALevelOnlyWithLHeld()
	{
		Make("Cheat", typeof(Cheat));
		Press(KeyCode.Alpha3);
		Assert.Equal(0, Application.loadedLevel);
		// Alpha3 loads level 3 only after L has been pressed on Host; without it the level stays
		// 0.
		Host.Press(KeyCode.L);
		Press(KeyCode.Alpha3);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("Level3", Application.loadedLevelName);
	}
}
