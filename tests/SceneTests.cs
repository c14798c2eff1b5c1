/*
 * These scene tests build small throwaway levels through the Level helper and drive triggers and
 * components by entering or leaving colliders, sending messages or running frames. They then check
 * which objects are active, positions, saved preferences and the messages that Receiver components
 * record. The shared helpers Themes and AssertTheme set up one theme rig and check it against
 * three outcomes: day, night or none. Frame counts stand in for time, and the timed checks match
 * 30 frames to a second: the rotater at 90 per second reaches 90 degrees after 30 frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests {

	[Fact]
	public void OnlyThePlayerSetsOffTriggers () {
		// The player exists only so its score and health can be checked afterwards. Every trigger
		// below is entered by rock, a plain collider, and never by the player.
		GameObject dude = Level.Player ();
		GameObject rock = Level.Make<Collider> ("rock").gameObject;
		activateBaddie zone = Level.Make<activateBaddie> ("zone");
		zone.baddie = Level.Hidden ("baddie");
		popUpGround popUp = Level.Event ("ground", "up").AddComponent<popUpGround> ();
		trigerCloud cloud = Level.Make<trigerCloud> ("cloud");
		cloud.standOn = new GameObject ("standOn");
		retartTrigger restart = Level.Make<retartTrigger> ("restart");
		restart.lakitu = Level.Make<Receiver> ("lakitu").gameObject;
		// A frame passes before any contact, so anything set up on the first frame is in place
		// when the triggers fire.
		Level.Frames (1);
		Component[] triggers = { Level.Make<triggerPresent> ("present"), Level.Make<triggerZombie> ("zombie"),
			Level.Make<bulletBaddie> ("bullet"), zone, popUp, cloud, restart };
		foreach (Component trigger in triggers)
			Level.Enter (trigger, rock);
		// Each check is the opposite of what the single-trigger tests expect from the player: the
		// present stays, the score is 0, health is 100, the baddie stays hidden, the pop-up does
		// not play, the cloud platform stays visible and lakitu gets nothing.
		Assert.NotNull (GameObject.Find ("present"));
		Assert.Equal (0, dude.GetComponent<scoreKeeper> ().score);
		Assert.Equal (100, dude.GetComponent<scoreKeeper> ().health);
		Assert.False (zone.baddie.active);
		Assert.False (iTweenEvent.GetEvent (popUp.gameObject, "up").played);
		Assert.True (cloud.standOn.active);
		Assert.Empty (restart.lakitu.GetComponent<Receiver> ().got);
		// The bullet still vanishes after 90 frames although only the rock touched it, so its
		// removal is timed and not caused by a hit.
		Level.Frames (90);
		Assert.Null (GameObject.Find ("bullet"));
	}

	[Fact]
	public void StartTriggerAndDeathZoneRespawnThePlayer () {
		// The same respawn runs in both levels. Only the height after death differs: 29 on
		// worldMap, and 4 on level1, which is the spawn point's own y.
		foreach (string levelName in new[] { "level1", "worldMap" }) {
			GameObject dude = Level.Player (levelName);
			Receiver receiver = dude.AddComponent<Receiver> ();
			Level.Make<SpawnPoint> ("spawnPoint").transform.position = new Vector3 (3, 4, 0);
			Level.Enter (Level.Make<startTrigger> ("start"), dude);
			Assert.Equal (new Vector3 (3, 4, 0), dude.transform.position);
			Level.Enter (Level.Make<triggerDeath> ("pit"), dude);
			// Falling into the pit sends OnDeath to the player exactly once.
			Assert.Equal (new[] { "OnDeath" }, receiver.got);
			Assert.Equal (levelName == "worldMap" ? 29 : 4, dude.transform.position.y);
		}
	}

	/// <summary>
	/// Builds the theme rig: three lights, and a sky object tagged themed whose Receiver records
	/// theme messages. Ambient intensity is set to 0.5, which neither theme uses, so a theme that
	/// was never applied shows up as 0.5.
	/// </summary>
	static themeControl Themes () {
		themeControl themes = Level.Make<themeControl> ("themeControl");
		themes.light1 = new GameObject ("light1");
		themes.light2 = new GameObject ("light2");
		themes.badguyLight = new GameObject ("badguyLight");
		Level.Make<Receiver> ("sky").gameObject.tag = "themed";
		RenderSettings.ambientIntensity = 0.5f;
		return themes;
	}
	/// <summary>
	/// Day means light1 is on, the two night lights are not both on, intensity is 1 and the last
	/// sky message is daytime. Night reverses the lights, with intensity 0.1 and message night.
	/// None leaves all lights on, intensity at 0.5 and no sky message.
	/// </summary>
	static void AssertTheme (themeControl themes, string expected) {
		Assert.Equal (expected != "night", themes.light1.active);
		Assert.Equal (expected != "day", themes.light2.active && themes.badguyLight.active);
		Assert.Equal (expected == "day" ? 1 : expected == "night" ? 0.1f : 0.5f, RenderSettings.ambientIntensity);
		// FindLast with an always-true predicate returns the last recorded message, or null if the
		// sky got none.
		Assert.Equal (expected == "day" ? "daytime" : expected == "night" ? "night" : null,
			GameObject.Find ("sky").GetComponent<Receiver> ().got.FindLast (message => true));
	}

	[Fact]
	public void ThemeIsSetAndSaved () {
		Level.Load ();
		themeControl themes = Themes ();
		themes.gameObject.SendMessage ("setNight");
		AssertTheme (themes, "night");
		// The saved theme key holds 1 after night and 0 after day.
		Assert.Equal (1, PlayerPrefs.GetInt ("theme"));
		themes.gameObject.SendMessage ("setDay");
		AssertTheme (themes, "day");
		Assert.Equal (0, PlayerPrefs.GetInt ("theme"));
	}

	[Theory]
	[InlineData (null, "day")]
	[InlineData (0, "day")]
	[InlineData (1, "night")]
	[InlineData (2, "none")]
	public void ThemeStartAppliesTheSavedTheme (int? saved, string expected) {
		Level.Load ();
		// A null row leaves the key unset, and that must still come out as day. A saved 2 matches
		// neither theme and gives the none outcome.
		if (saved != null)
			PlayerPrefs.SetInt ("theme", saved.Value);
		themeControl themes = Themes ();
		// The saved theme is applied during the first frame, not when the component is added.
		Level.Frames (1);
		AssertTheme (themes, expected);
	}

	[Fact]
	public void RandomThemeIsNightOnceInThree () {
		Level.Load ();
		themeControl themes = Themes ();
		int nights = 0;
		// At one in three, 600 random picks should give about 200 nights, and 140 to 260 allows 60
		// either way. Only night drops intensity below the 0.5 baseline, to 0.1.
		for (int i = 0; i < 600; i++) {
			themes.gameObject.SendMessage ("randomTheme");
			if (RenderSettings.ambientIntensity < 0.5f)
				nights++;
		}
		Assert.InRange (nights, 140, 260);
	}

	[Fact]
	public void BaddieZoneActivatesItsBaddieWhileThePlayerIsInside () {
		GameObject dude = Level.Player ();
		activateBaddie zone = Level.Make<activateBaddie> ("zone");
		zone.baddie = Level.Hidden ("baddie");
		GameObject gun = Level.Hidden ("gun");
		// The gun is a child of the hidden baddie, so the checks also cover children turning on
		// and off with it.
		gun.transform.parent = zone.baddie.transform;
		Level.Enter (zone, dude);
		Assert.True (zone.baddie.active && gun.active);
		Level.Exit (zone, dude);
		Assert.False (zone.baddie.active || gun.active);
		// With destOnExit set, entering still activates the baddie, and the zone object itself is
		// removed.
		zone.destOnExit = true;
		Level.Enter (zone, dude);
		Assert.True (zone.baddie.active);
		Assert.Null (GameObject.Find ("zone"));
	}

	[Fact]
	public void PopUpGroundRisesAndWigglesAwayAfterThePlayer () {
		GameObject dude = Level.Player ();
		GameObject ground = Level.Event ("ground", "up");
		ground.AddComponent<iTweenEvent> ().tweenName = "wiggle";
		popUpGround popUp = ground.AddComponent<popUpGround> ();
		popUp.mainObject = new GameObject ("platform");
		// With canMove off, entering plays nothing; the same entry with canMove on plays the up
		// event.
		popUp.canMove = false;
		Level.Enter (popUp, dude);
		Assert.False (iTweenEvent.GetEvent (ground, "up").played);
		popUp.canMove = true;
		Level.Enter (popUp, dude);
		Assert.True (iTweenEvent.GetEvent (ground, "up").played);
		// Leaving plays the wiggle event. The platform is still there after 29 frames and is gone
		// on the 30th.
		Level.Exit (popUp, dude);
		Assert.True (iTweenEvent.GetEvent (ground, "wiggle").played);
		Level.Frames (29);
		Assert.NotNull (GameObject.Find ("platform"));
		Level.Frames (1);
		Assert.Null (GameObject.Find ("platform"));
	}

	[Fact]
	public void CloudHidesWhileThePlayerIsInside () {
		GameObject dude = Level.Player ();
		trigerCloud cloud = Level.Make<trigerCloud> ("cloud");
		cloud.standOn = new GameObject ("standOn");
		Level.Enter (cloud, dude);
		Assert.False (cloud.standOn.active);
		Level.Exit (cloud, dude);
		Assert.True (cloud.standOn.active);
	}

	[Fact]
	public void RestartZoneSendsRestartToLakitu () {
		GameObject dude = Level.Player ();
		retartTrigger restart = Level.Make<retartTrigger> ("restart");
		restart.lakitu = Level.Make<Receiver> ("lakitu").gameObject;
		// Entering sends exactly one restart message to the lakitu object.
		Level.Enter (restart, dude);
		Assert.Equal (new[] { "restart" }, restart.lakitu.GetComponent<Receiver> ().got);
	}

	[Fact]
	public void SnowballHitsBaddiesBreaksBlocksAndGoes () {
		Level.Load ();
		// Untagged stands for any other target, which should get no message.
		foreach (string tag in new[] { "baddie", "breakBlock", "Untagged" }) {
			snowball ball = Level.Make<snowball> ("snowball");
			GameObject target = Level.Make<Collider> (tag).gameObject;
			target.tag = tag;
			Receiver receiver = target.AddComponent<Receiver> ();
			Level.Enter (ball, target);
			// Find with an always-true predicate returns the first message or null. A baddie gets
			// snowball 1 and a break block gets headBreak.
			Assert.Equal (tag == "baddie" ? "snowball 1" : tag == "breakBlock" ? "headBreak" : null, receiver.got.Find (message => true));
			// After 6 frames, only the snowball that hit a break block is still there. Every
			// snowball is gone by 15 frames.
			Level.Frames (6);
			Assert.Equal (tag == "breakBlock", GameObject.Find ("snowball") != null);
			Level.Frames (9);
			Assert.Null (GameObject.Find ("snowball"));
		}
	}

	[Fact]
	public void RotaterSpinsAboutZ () {
		Level.Load ();
		Rotater wheel = Level.Make<Rotater> ("wheel");
		wheel.rotateSpeed = 90;
		Level.Frames (30);
		// Compared to 3 decimal places, since the angle builds up from per-frame steps.
		Assert.Equal (90, wheel.transform.eulerAngles.z, 3);
	}

	[Theory]
	[InlineData (1024, 300, 720, 160, 105)]
	[InlineData (960, 300, 650, 40, 135)]
	[InlineData (1024, 100, 125, 185, 60)]
	[InlineData (960, 100, 135, 95, 80)]
	[InlineData (800, 300, 300, 20, 50)]
	[InlineData (1024, 240, 240, 20, 50)]
	public void ButtonLayoutByScreenWidthAndSide (int width, float x, float newX, float newY, float newSize) {
		Level.Load ();
		Screen.width = width;
		GUITexture button = Level.Make<GUITexture> ("button");
		button.pixelInset = new Rect (x, 20, 50, 50);
		buttonResizeLeft layout = button.gameObject.AddComponent<buttonResizeLeft> ();
		Level.Frames (1);
		Assert.Equal (new Rect (newX, newY, newSize, newSize), button.pixelInset);
		Assert.Equal (new Vector2 (newX, newY), layout.startingPosition);
		// The saved centre is the position plus half the size. For the first row that is 720 +
		// 52.5 = 772.5 and 160 + 52.5 = 212.5.
		Assert.Equal (new Vector2 (newX + newSize / 2, newY + newSize / 2), layout.startingScreenCenter);
	}

	[Fact]
	public void SpawnPointDrawsThePlayerIcon () {
		Level.Load ();
		SpawnPoint point = Level.Make<SpawnPoint> ("spawnPoint");
		point.transform.position = new Vector3 (1, 2, 3);
		// Console output is captured while the gizmo draws and restored before asserting, so a
		// failed assertion does not leave the console redirected.
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		point.gameObject.SendMessage ("OnDrawGizmos");
		Console.SetOut (console);
		// The gizmo is expected to print the icon name and the position to two decimals.
		Assert.Contains ("Player Icon.tif at (1.00, 2.00, 3.00)", output.ToString ());
	}
}
