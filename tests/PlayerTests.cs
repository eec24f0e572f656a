/*
 * Drives the first-person player, its bullet, the colour fields, the teleport and the scene fader
 * through the Level fixture: each test sets inputs or flags, advances Host frames and checks
 * positions, materials and played clips. The tests share the fixture's player, camera and bullet
 * objects. Their numbers imply a frame step of 0.02 s: in the fade test, 25 paused frames of a
 * 2-second fade give alpha 0.25.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Level
{
	[Fact]
	public void LookTurnsThePlayerAndPitchesTheCameraUpToTheLimit()
	{
		Host.SetAxis("Mouse X", 1);
		Host.Frames(1);
		// One frame at Mouse X = 1 yaws the player 5°, so forward.x becomes sin 5°.
		Near(MathF.Sin(5 * Mathf.Deg2Rad), player.transform.forward.x);
		Host.SetAxis("Mouse X", 0);
		Host.SetAxis("Mouse Y", 1);
		Host.Frames(1);
		Near(MathF.Sin(5 * Mathf.Deg2Rad), camera.transform.forward.y);
		// Twenty more frames would add 100° of pitch, but it stops at 65°. The inverted case then
		// needs 26 frames of 5° to go from +65° to −65°, so 30 frames are enough.
		Host.Frames(20);
		Near(MathF.Sin(65 * Mathf.Deg2Rad), camera.transform.forward.y);
		player.GetComponent<FirstPersonController>().inverted = true;
		Host.Frames(30);
		Near(-MathF.Sin(65 * Mathf.Deg2Rad), camera.transform.forward.y);
	}

	[Fact]
	public void WalkSoundsInEveryDirectionAndJumpsAndFallsLand()
	{
		var controller = player.GetComponent<FirstPersonController>();
		var body = player.GetComponent<CharacterController>();
		body.isGrounded = true;
		// After a 90° yaw, forward is +x and right is −z, which is why Vertical moves x and
		// Horizontal moves −z below.
		player.transform.Rotate(0, 90, 0);
		Host.SetAxis("Vertical", 1);
		var start = player.transform.position;
		Host.Frames(1);
		Near(start.x + 0.1f, player.transform.position.x);
		Near(start.z, player.transform.position.z);
		Assert.Equal(0.6f, controller.feet.volume);
		Host.SetAxis("Horizontal", 1);
		start = player.transform.position;
		Host.Frames(1);
		// Holding both axes moves 0.1/1.3 along each, so diagonal walking is not simply the 0.1
		// forward step added to the 0.1 side step.
		Near(start.x + 0.1f / 1.3f, player.transform.position.x);
		Near(start.z - 0.1f / 1.3f, player.transform.position.z);
		Host.SetAxis("Vertical", 0);
		Host.SetAxis("Horizontal", 0);
		// Footstep volume is 0.6 while moving in any direction and 0 when standing still.
		Host.Frames(1);
		Assert.Equal(0f, controller.feet.volume);
		Host.SetAxis("Vertical", -1);
		Host.Frames(1);
		Assert.Equal(0.6f, controller.feet.volume);
		Host.SetAxis("Vertical", 0);

		start = player.transform.position;
		Host.Press("Jump");
		Host.Frames(1);
		Assert.True(player.transform.position.y > start.y);
		body.isGrounded = false;
		// A short hop of five airborne frames lands with SoftLand. A ten-frame fall starts
		// FallSource, stops it within three grounded frames and lands with Land.
		Host.Frames(5);
		body.isGrounded = true;
		Host.Frames(1);
		Assert.Equal(new[] { controller.SoftLand }, controller.LandSource.played);

		body.isGrounded = false;
		Host.Frames(10);
		Assert.True(controller.FallSource.isPlaying);
		body.isGrounded = true;
		Host.Frames(3);
		Assert.False(controller.FallSource.isPlaying);
		Assert.Equal(new[] { controller.SoftLand, controller.Land }, controller.LandSource.played);
	}

	[Fact]
	public void ShootFiresTheBulletFromThePlayerAlongTheCamera()
	{
		var shooting = player.GetComponent<FP_Shooting>();
		var color = bullet.GetComponent<BulletColor>();
		Host.Press("Fire1");
		Host.Frames(1);
		// Without shooting enabled, Fire1 leaves the bullet at x = 1000 and plays nothing. The
		// bullet is also sent to x = 1000 after a red field or a teleport.
		Near(1000, bullet.transform.position.x);
		Assert.Empty(player.audio.played);

		// The colour state and gravity are preset so the next shot can be seen resetting them.
		shooting.isEnabled = true;
		color.isActive = color.groundCol = color.greenMatCol = true;
		color.colTimer = 60;
		bullet.rigidbody.useGravity = false;
		player.transform.Rotate(0, 90, 0);
		Host.Press("Fire1");
		Host.Frames(1);
		// The shot starts one unit above the player and moves at 20 along the camera forward,
		// which is +x after the yaw.
		var at = bullet.transform.position - player.transform.position;
		Near(0, at.x);
		Near(1, at.y);
		Near(20, bullet.rigidbody.velocity.x);
		Near(0, bullet.rigidbody.velocity.z);
		Assert.True(bullet.rigidbody.useGravity);
		Assert.Equal(1.5f, bullet.rigidbody.drag);
		Assert.False(color.isActive || color.groundCol || color.greenMatCol);
		Assert.Equal(0, color.colTimer);
		Assert.Equal(new[] { shooting.shootAudio }, player.audio.played);
		// The renderer stays hidden for the firing frame and shows on the next one.
		Assert.False(bullet.renderer.enabled);
		Host.Frames(1);
		Assert.True(bullet.renderer.enabled);
	}

	[Fact]
	public void BulletTurnsGreenAtRestOnTheGroundAndPurpleWhenMoving()
	{
		var color = bullet.GetComponent<BulletColor>();
		var ground = new Collision { gameObject = GameObject.Find("Ground") };
		Host.Frames(1);
		// Fifty ground contacts are not enough; the fifty-first makes the bullet active, green and
		// playing turnGreen. Any velocity then switches it back to purple.
		for (int i = 0; i < 50; i++) bullet.SendMessage("OnCollisionStay", ground);
		Host.Frames(1);
		Assert.False(color.isActive);
		bullet.SendMessage("OnCollisionStay", ground);
		Host.Frames(2);
		Assert.True(color.isActive);
		Assert.Same(color.greenMat, bullet.renderer.material);
		Assert.Equal(new[] { color.turnGreen }, bullet.audio.played);
		bullet.rigidbody.velocity = new Vector3(1, 0, 0);
		Host.Frames(2);
		Assert.False(color.isActive);
		Assert.Same(color.purpleMat, bullet.renderer.material);
	}

	[Fact]
	public void FieldsActOnTheBulletAndThePlayerIsNeverHit()
	{
		var color = bullet.GetComponent<BulletColor>();
		var blue = Make("BlueField", typeof(Collider));
		blue.tag = "Blue";
		var green = Make("GreenField", typeof(Collider));
		green.tag = "Green";
		var red = Make("RedField", typeof(Collider));
		red.tag = "Red";
		Host.Frames(1);
		// After one frame the bullet ignores collisions with the player.
		Assert.True(Physics.GetIgnoreCollision(bullet.collider, player.collider));

		// Blue turns off gravity and drag until the next ground hit, which restores gravity with
		// drag 1 rather than the 1.5 a fresh shot gets.
		Enter(bullet, blue);
		Assert.False(bullet.rigidbody.useGravity);
		Assert.Equal(0f, bullet.rigidbody.drag);
		bullet.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Ground") });
		Assert.True(bullet.rigidbody.useGravity);
		Assert.Equal(1f, bullet.rigidbody.drag);

		Enter(bullet, green);
		bullet.rigidbody.velocity = new Vector3(5, 0, 0);
		// Green makes the bullet active even while it moves at 5.
		Host.Frames(2);
		Assert.True(color.isActive);
		Assert.Same(color.greenMat, bullet.renderer.material);

		bullet.transform.position = new Vector3(2, 3, 4);
		// Red clears the active state and sends the bullet to x = 1000. The particles spawn on the
		// next frame at the position it had before, (2, 3, 4).
		Enter(bullet, red);
		Assert.False(color.isActive);
		Near(1000, bullet.transform.position.x);
		Assert.Equal(new[] { color.BluePass, color.turnGreen, color.dissipate }, bullet.audio.played);
		Host.Frames(1);
		Assert.Equal("(2.00, 3.00, 4.00)", GameObject.Find("Particles(Clone)").transform.position.ToString());
	}

	[Fact]
	public void TeleportGoesToAGreenBulletThroughTheVortexAndFailsOnPurple()
	{
		var shooting = player.GetComponent<FP_Shooting>();
		var vortex = camera.GetComponent<VortexEffect>();
		shooting.isEnabled = true;
		Host.Frames(1);
		bullet.transform.position = new Vector3(3, 0.1f, 8);
		// With an inactive bullet, Fire2 plays failAudio and leaves the vortex angle at 0.
		Host.Press("Fire2");
		Host.Frames(1);
		Assert.Equal(new[] { shooting.failAudio }, player.audio.played);
		Assert.Equal(0f, vortex.angle);

		bullet.GetComponent<BulletColor>().isActive = true;
		Host.Press("Fire2");
		// Five frames after a valid Fire2, the vortex is near 585° and the player has not moved
		// yet. On the next frame the player lands 1.1 above the bullet (0.1 → 1.2) and the bullet
		// is sent away. The vortex returns to 0 after eight more frames.
		Host.Frames(5);
		Assert.Equal(shooting.teleportAudio, player.audio.played.Last());
		Assert.InRange(vortex.angle, 580f, 590f);
		Assert.True(player.transform.position.z < 1);
		Host.Frames(1);
		Assert.Equal("(3.00, 1.20, 8.00)", player.transform.position.ToString());
		Near(1000, bullet.transform.position.x);
		Host.Frames(7);
		Assert.True(vortex.angle > 0);
		Host.Frames(1);
		Assert.Equal(0f, vortex.angle);
	}

	[Fact]
	public void GreenFlightCarriesThePlayerUntilAHit()
	{
		var shooting = player.GetComponent<FP_Shooting>();
		shooting.isEnabled = true;
		var blue = Make("BlueField", typeof(Collider));
		blue.tag = "Blue";
		var green = Make("GreenField", typeof(Collider));
		green.tag = "Green";
		Host.Frames(1);
		Enter(bullet, blue);
		Enter(bullet, green);
		bullet.transform.position = new Vector3(0, 5, 10);
		bullet.rigidbody.velocity = new Vector3(4, 0, 0);
		Host.Press("Fire2");
		// Blue then green leave the bullet in flight. After Fire2 the player rides along with it,
		// 4 × 0.02 = 0.08 in x per frame.
		Host.Frames(6);
		Assert.True(shooting.greenFly);
		var at = player.transform.position;
		Host.Frames(1);
		Assert.Equal((at + new Vector3(0.08f, 0, 0)).ToString(), player.transform.position.ToString());

		// Any controller hit ends greenFly: x stops changing and the player starts to drop.
		player.SendMessage("OnControllerColliderHit", new ControllerColliderHit());
		at = player.transform.position;
		Host.Frames(1);
		Assert.False(shooting.greenFly);
		Near(at.x, player.transform.position.x);
		Assert.True(player.transform.position.y < at.y);
	}

	[Fact]
	public void ArtifactEnablesShootingAndSinksThePillars()
	{
		var shooting = player.GetComponent<FP_Shooting>();
		var pillar = Make("Pillar", typeof(DescendingPillar));
		var low = Make("LowPillar", typeof(DescendingPillar));
		low.transform.position = new Vector3(0, -99.98f, 0);
		Host.Frames(2);
		// Pillars stay put until the artifact is taken.
		Assert.Equal(0f, pillar.transform.position.y);

		Enter(player, GameObject.Find("Artifact"));
		Assert.True(shooting.isEnabled);
		Assert.Equal(new[] { shooting.getAudio, shooting.tremor }, player.audio.played);
		Host.Frames(2);
		Assert.Null(GameObject.Find("Artifact"));
		// Pillars sink 0.05 per frame. The low one takes one step, −99.98 → −100.03, and then
		// stops.
		Near(-0.1f, pillar.transform.position.y);
		Near(-100.03f, low.transform.position.y);
	}

	[Fact]
	public void ExitsFadeAStepAndLoadTheNextLevelOrTheFirst()
	{
		Host.Frames(1);
		var fader = GameObject.Find("SceneFader").GetComponent<GUITexture>();
		fader.color = Color.clear;
		Enter(player, GameObject.Find("Exit"));
		// Touching the exit adds 0.03 alpha to the fader at once. The next frame loads level 1
		// with a new Player object.
		Near(0.03f, fader.color.a);
		Host.Frames(1);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.NotSame(player, GameObject.Find("Player"));

		var exit2 = Make("Exit2", typeof(Collider));
		exit2.tag = "Exit2";
		// The Exit2 tag loads level 0 instead.
		Enter(GameObject.Find("Player"), exit2);
		Host.Frames(1);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SceneFadesInFromItsColourAndStops()
	{
		var fader = GameObject.Find("SceneFader").GetComponent<GUITexture>();
		Host.Frames(1);
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), fader.pixelInset);
		// The fader covers the screen and starts at alpha 1, losing 0.03 per frame. It clears well
		// within 100 frames, after which it no longer changes the colour.
		Near(0.97f, fader.color.a);
		Host.Frames(100);
		Assert.Equal(Color.clear, fader.color);
		fader.color = Color.black;
		Host.Frames(1);
		Assert.Equal(Color.black, fader.color);
	}

	[Fact]
	public void FadeRunsOnRealTimeWhilePaused()
	{
		var glow = Make("Glow", typeof(Renderer), typeof(FadeAlpha));
		glow.renderer.material = Mat("Glow");
		var fade = glow.GetComponent<FadeAlpha>();
		Host.Frames(1);
		// With timeScale 0 the fade still advances at 0.02 s per frame: 25 frames of a 2 s fade-in
		// give alpha 0.25, and 25 frames of a 1 s fade-out give 0.5.
		Time.timeScale = 0;
		fade.FadeIn(2);
		Host.Frames(25);
		Near(0.25f, glow.renderer.material.color.a);
		Assert.True(fade.isFading);
		Host.Frames(80);
		Assert.Equal(1f, glow.renderer.material.color.a);
		Assert.False(fade.isFading);
		fade.FadeOut(1);
		Host.Frames(25);
		Near(0.5f, glow.renderer.material.color.a);
		Host.Frames(30);
		Assert.Equal(0f, glow.renderer.material.color.a);
	}

	[Fact]
	public void YellowLetsTheBulletThrough()
	{
		var yellow = Make("Yellow", typeof(Collider), typeof(YellowMat));
		Assert.False(Physics.GetIgnoreCollision(yellow.collider, bullet.collider));
		Host.Frames(1);
		// The yellow object starts ignoring the bullet only after its first frame.
		Assert.True(Physics.GetIgnoreCollision(yellow.collider, bullet.collider));
	}
}
