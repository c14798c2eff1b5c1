/*
 * Checks the player's scripts through their effects. Each test builds a fresh level with
 * Level.Player, holds keys with Input.Hold or sends messages to the player, runs frames of 1/30 s,
 * and asserts on positions, private velocity, sounds, fields and shown objects. Rise reads the
 * controller's private velocity by reflection. PressSpace wraps a full key press in frames, and
 * Move wraps a direct move of the character in a frame. Application.platform is static, so the
 * test that changes it puts it back before asserting.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayerTests {

	static float Rise (PlatformController controller) {
		// GetField returns null if the field is renamed, and the next line then throws instead of
		// failing an assertion.
		FieldInfo velocity = typeof(PlatformController).GetField ("velocity", BindingFlags.Instance | BindingFlags.NonPublic);
		return ((Vector3)velocity.GetValue (controller)).y;
	}

	[Fact]
	public void MovementFallsRunsAndJumps () {
		GameObject dude = Level.Player ();
		PlatformController controller = dude.GetComponent<PlatformController> ();
		controller.keyboardEnabled = true;
		controller.flappy = true;
		controller.howFast = 9;
		Input.Hold (KeyCode.RightArrow);
		Level.Frames (1);
		Assert.True (dude.transform.position.y > 20);
		Assert.Equal (50, controller.cameraMain.transform.position.y);
		Assert.Equal (-25, Physics.gravity.y);
		Assert.Equal (1, PlayerPrefs.GetInt ("flappy"));

		// Thirty frames make one second, so with howFast 9 and right held the player is expected
		// to be 9 units along.
		Level.Frames (29);
		Assert.Equal (0, dude.transform.position.y);
		Assert.Equal (9, dude.transform.position.x, 3);
		Input.Hold (KeyCode.RightArrow, KeyCode.Space);
		Level.Frames (1);
		Assert.True (controller.jumpSound.isPlaying);
		Assert.True (dude.transform.position.y > 0);
		Level.Frames (15);
		Assert.Equal (0, dude.transform.position.y);
		Assert.Equal (0, Rise (controller));

		controller.canMove = false;
		Vector3 stopped = dude.transform.position;
		Level.Frames (5);
		Assert.Equal (stopped, dude.transform.position);
	}

	static bool PressSpace (PlatformController controller) {
		// The stub's Play only ever sets isPlaying, so it is cleared first. The key is held for
		// one frame and released for one, so the next call's press is a new key-down.
		controller.jumpSound.isPlaying = false;
		Input.Hold (KeyCode.Space);
		Level.Frames (1);
		Input.Hold ();
		Level.Frames (1);
		return controller.jumpSound.isPlaying;
	}

	[Fact]
	public void DoubleJumpIsTakenOnceAndTheKeyboardIsOffOnIPhone () {
		foreach (bool doubleJump in new[] { true, false }) {
			PlatformController controller = Level.Player ().GetComponent<PlatformController> ();
			controller.keyboardEnabled = true;
			controller.doubleJump = doubleJump;
			// After 30 frames on the ground, the first press jumps, the second, in the air, jumps
			// only with doubleJump, and the third never does.
			Level.Frames (30);
			Assert.True (PressSpace (controller));
			Assert.Equal (doubleJump, PressSpace (controller));
			Assert.False (PressSpace (controller));
		}
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlatformController phone = Level.Player ().GetComponent<PlatformController> ();
		phone.keyboardEnabled = true;
		Level.Frames (1);
		// Put back before the assertion, so a failing assertion leaves no iPhone platform behind
		// for later tests.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.False (phone.keyboardEnabled);
	}

	[Fact]
	public void ControlsSentToThePlayer () {
		GameObject dude = Level.Player ();
		PlatformController controller = dude.GetComponent<PlatformController> ();
		Level.Frames (1);
		dude.SendMessage ("stopJump");
		Assert.True (Rise (controller) < 0);
		Level.Frames (29);
		dude.SendMessage ("speed1");
		Assert.Equal (8, controller.howFast);
		dude.SendMessage ("speed2");
		Assert.Equal (12, controller.howFast);
		dude.SendMessage ("run");
		Level.Frames (1);
		// speed2 set howFast to 12, so one frame of running moves 12 / 30 = 0.4 units.
		Assert.Equal (12 / 30f, dude.transform.position.x, 4);
		dude.SendMessage ("removeSpeed");
		Assert.Equal (0, controller.howFast);

		dude.SendMessage ("makeJump");
		Assert.Equal (35, Rise (controller));
		dude.SendMessage ("stopJump");
		// The test expects stopJump to halve the rise, from 35 to 17.5.
		Assert.Equal (17.5f, Rise (controller));
		dude.SendMessage ("makeJumpBig");
		Assert.Equal (91, Rise (controller), 3);
		dude.SendMessage ("moveLeft");
		Assert.Equal (-1, controller.moveH);
		dude.SendMessage ("moveRight");
		Assert.Equal (1, controller.moveH);
		dude.SendMessage ("spawn");
		Assert.Equal (25, dude.transform.position.y);
		Assert.Equal (100, controller.cameraMain.transform.position.y);
	}

	[Fact]
	public void FlagSpinsJumpsAndRaisesTheMultiplier () {
		GameObject dude = Level.Player ();
		PlatformController controller = dude.GetComponent<PlatformController> ();
		scoreKeeper keeper = dude.GetComponent<scoreKeeper> ();
		controller.howFast = 8;
		Level.Frames (1);
		dude.SendMessage ("flag");
		Assert.Equal (0, controller.howFast);
		Assert.True (controller.spinParts.isPlaying);
		Assert.True (controller.turtleHolder.GetComponent<iTweenEvent> ().played);
		Assert.Equal (91, Rise (controller), 3);
		Assert.False (controller.controls.active);
		Assert.Equal (2, keeper.multi);
		Assert.True (keeper.multiObject.active && keeper.multiScoreObject.active);
		Assert.Equal ("multiplier x 2", keeper.multiGUI.text);
		dude.SendMessage ("scorePoint");
		Assert.Equal (2, keeper.score);

		// Thirty frames is one second after the flag. The spin ends 18 frames later, at 1.6 s, and
		// the multiplier hides after 42 more, at 3 s.
		Level.Frames (30);
		Assert.Equal (10, controller.howFast);
		Assert.True (controller.controls.active && controller.spinParts.isPlaying);
		Level.Frames (18);
		Assert.False (controller.spinParts.isPlaying);
		Assert.True (keeper.multiObject.active);
		Level.Frames (42);
		Assert.False (keeper.multiObject.active);
	}

	[Fact]
	public void EndMusicPlaysTheBeatSoundAndEndsTheMusic () {
		PlatformController controller = Level.Player ().GetComponent<PlatformController> ();
		controller.gameObject.SendMessage ("endMusic");
		Assert.True (controller.beatLevelSound.isPlaying);
		Assert.Null (GameObject.Find ("gameMusic"));

		controller.beatLevelSound.isPlaying = false;
		// A second endMusic, with gameMusic already gone, must still play the sound.
		controller.gameObject.SendMessage ("endMusic");
		Assert.True (controller.beatLevelSound.isPlaying);
	}

	/// <summary>
	/// Moves the character directly, so its velocity is the motion over one 1/30 s frame: a move of
	/// 1 unit gives 30 units a second. The frame that follows lets the monster react to it.
	/// </summary>
	static void Move (MonsterFace face, float x, float y) {
		face.character.Move (new Vector3 (x, y, 0));
		Level.Frames (1);
	}

	[Fact]
	public void MonsterAnimatesWithThePlayersMotion () {
		GameObject dude = Level.Player ();
		MonsterFace face = Level.Monster (dude);
		Animation animation = face.animationTarget;
		Level.Frames (1);
		Assert.Equal (WrapMode.Once, animation["land"].wrapMode);
		Assert.Equal (2, animation["land"].layer);
		Assert.True (animation.IsPlaying ("jump"));
		// Runs until the fall ends, and would never stop if the player did not reach the ground.
		while (!face.character.isGrounded)
			Level.Frames (1);
		Assert.True (animation.IsPlaying ("land"));
		Level.Frames (1);
		Assert.True (animation.IsPlaying ("idle"));

		// From here the test moves the player's controller itself.
		dude.GetComponent<PlatformController> ().canMove = false;
		Move (face, 1, 0);
		Assert.True (animation.IsPlaying ("run"));
		Assert.Equal (new Vector3 (0, 90, 0), face.transform.eulerAngles);
		// A move of -0.005 is 0.15 units a second backwards, which the test expects to be too slow
		// to turn the monster.
		Move (face, -0.005f, 0);
		Assert.Equal (0, face.facing);
		Move (face, -1, 0);
		Assert.Equal (1, face.facing);
		Assert.Equal (new Vector3 (0, 270, 0), face.transform.eulerAngles);
		Move (face, 0, 0);
		Assert.True (animation.IsPlaying ("idleleft"));
		face.gameObject.SendMessage ("attack");
		Move (face, 0, 0);
		Assert.True (animation.IsPlaying ("attack"));
		// The attack clip is over within three more frames, and the idle clip facing left returns.
		Level.Frames (3);
		Assert.True (animation.IsPlaying ("idleleft"));

		face.gameObject.SendMessage ("waterSpeed", 1);
		Move (face, 1, 1);
		Assert.Equal (new Vector3 (35, 90, 0), face.transform.eulerAngles);
		face.gameObject.SendMessage ("fallSpeed");
		Move (face, 1, 1);
		Assert.Equal (new Vector3 (0, 90, 0), face.transform.eulerAngles);
	}

	[Fact]
	public void MonsterFlashesOnAHitOnlyWhileTakeDamageIsSet () {
		MonsterFace face = Level.Monster (Level.Player ());
		Material mesh = face.charMesh.GetComponent<Renderer> ().material;
		Level.Frames (1);
		face.gameObject.SendMessage ("ApplyDamage");
		Assert.Equal (0.3f, mesh.color.a);
		// The hit fade lasts one second: alpha is still 0.3 after 29 frames and back to 1 on the
		// 30th after the hit.
		Level.Frames (29);
		Assert.Equal (0.3f, mesh.color.a);
		Level.Frames (1);
		Assert.Equal (1, mesh.color.a);

		face.takeDamage = false;
		face.gameObject.SendMessage ("ApplyDamage");
		Assert.Equal (1, mesh.color.a);
	}
}
