/*
 * These tests cover the player's scoreKeeper: its start-up display, points from presents and
 * zombies, damage from zombies and bullets, and the death sequence. Each test builds a player
 * through Level and usually runs one frame so the keeper is set up. It then drives the keeper by
 * trigger entry or SendMessage. It checks score, health, the saved high score, sounds, active
 * objects and the messages that Receivers on the camera, badguy and _microManager record.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests {

	[Fact]
	public void ScoreDisplayStartsFromTheSavedHighScore () {
		scoreKeeper keeper = Level.Player ().GetComponent<scoreKeeper> ();
		// The high score is saved before the first frame, so the display shows 7 while the score
		// starts at 0.
		PlayerPrefs.SetInt ("highScore", 7);
		Level.Frames (1);
		// The first frame asks _microManager to cache an ad, and that is its only message so far.
		Assert.Equal (new[] { "cacheAd" }, GameObject.Find ("_microManager").GetComponent<Receiver> ().got);
		Assert.False (keeper.multiObject.active || keeper.multiScoreObject.active || keeper.highScoreObject.active);
		Assert.Equal ("0", keeper.scoreGUI.text);
		Assert.Equal ("7", keeper.highScoreGUI.text);
		Assert.True (keeper.fader.GetComponent<iTweenEvent> ().played);
	}

	[Fact]
	public void PresentsAndZombiesScore () {
		GameObject dude = Level.Player ();
		scoreKeeper keeper = dude.GetComponent<scoreKeeper> ();
		triggerPresent present = Level.Make<triggerPresent> ("present");
		Level.Frames (1);
		Level.Enter (present, dude);
		Assert.Equal (1, keeper.score);
		Assert.Equal ("1", keeper.scoreGUI.text);
		// A score of 1 beats the starting high score, so the high score display follows it and
		// scoredNewHigh is set.
		Assert.Equal ("1", keeper.highScoreGUI.text);
		Assert.True (keeper.scoredNewHigh && keeper.collectSound.isPlaying);
		Assert.Null (GameObject.Find ("present"));

		triggerZombie zombie = Level.Make<triggerZombie> ("zombie");
		zombie.poof = Level.Hidden ("poof");
		zombie.transform.position = new Vector3 (4, 0, 0);
		// Points come 0.2 s apart at the least.
		Level.Frames (6);
		// boom scores the zombie, moves the hidden poof to the zombie's position (4, 0, 0) and
		// removes the zombie.
		zombie.gameObject.SendMessage ("boom");
		Assert.Equal (2, keeper.score);
		Assert.Equal (new Vector3 (4, 0, 0), GameObject.Find ("poof").transform.position);
		Assert.Null (GameObject.Find ("zombie"));
	}

	[Fact]
	public void ZombieKillsThePlayerAndTheGameIsOver () {
		GameObject dude = Level.Player ();
		scoreKeeper keeper = dude.GetComponent<scoreKeeper> ();
		Level.Frames (1);
		// One point is scored first, so the high score saved on death is 1 and the score posted to
		// _microManager is postScore1.
		dude.SendMessage ("scorePoint");
		Level.Enter (Level.Make<triggerZombie> ("zombie"), dude);
		Assert.Equal (0, keeper.health);
		Assert.True (keeper.takeDamageSound.isPlaying && dude.active);
		// The player is still active right after the killing hit and is deactivated within 3
		// frames, together with the game-over effects.
		Level.Frames (3);
		Assert.False (dude.active);
		Assert.Equal (1, PlayerPrefs.GetInt ("highScore"));
		Assert.Equal (new[] { "death" }, keeper.cam.GetComponent<Receiver> ().got);
		Assert.Equal (new[] { "death" }, keeper.badguy.GetComponent<Receiver> ().got);
		Assert.True (keeper.diedSound.isPlaying && keeper.deathMusic.isPlaying);
		Assert.Null (GameObject.Find ("gameMusic"));
		// The messages arrive in order: the ad cache at start, then the score post and the ad
		// logic on death.
		Assert.Equal (new[] { "cacheAd", "postScore1", "adLogic" }, GameObject.Find ("_microManager").GetComponent<Receiver> ().got);
		Assert.Equal (dude.transform.position, GameObject.Find ("deathParticle").transform.position);
		Assert.Equal (dude.transform.position, GameObject.Find ("explosion").transform.position);
		Assert.False (keeper.controls.active || keeper.multiObject.active);
		Assert.True (keeper.gameOverGUI.All (item => item.active) && keeper.highScoreObject.active);
	}

	[Fact]
	public void BulletHurtsThePlayerAndItsMonsterAndGoesAfterThreeSeconds () {
		GameObject dude = Level.Player ();
		MonsterFace face = Level.Monster (dude);
		bulletBaddie bullet = Level.Make<bulletBaddie> ("bullet");
		Level.Frames (1);
		Level.Enter (bullet, dude);
		Assert.Equal (99, dude.GetComponent<scoreKeeper> ().health);
		Assert.True (dude.GetComponent<scoreKeeper> ().takeDamageSound.isPlaying);
		// A bullet hit costs 1 health and fades the monster's mesh to alpha 0.3.
		Assert.Equal (0.3f, face.charMesh.GetComponent<Renderer> ().material.color.a);
		// The bullet survives 89 frames and is gone on the 90th.
		Level.Frames (89);
		Assert.NotNull (GameObject.Find ("bullet"));
		Level.Frames (1);
		Assert.Null (GameObject.Find ("bullet"));
	}

	[Fact]
	public void DamageGateTakeDamageClearAndDeathBelowZero () {
		GameObject dude = Level.Player ();
		scoreKeeper keeper = dude.GetComponent<scoreKeeper> ();
		Level.Frames (1);
		// The second hit in the same frame is ignored, so health goes from 100 to 90, not 80.
		// After 3 frames a hit lands again.
		dude.SendMessage ("ApplyDamage", 10);
		dude.SendMessage ("ApplyDamage", 10);
		Assert.Equal (90, keeper.health);
		Level.Frames (3);
		dude.SendMessage ("ApplyDamage", 10);
		Assert.Equal (80, keeper.health);
		Level.Frames (3);
		// With takeDamage off, the hit is dropped entirely and health stays 80.
		keeper.takeDamage = false;
		dude.SendMessage ("ApplyDamage", 10);
		Assert.Equal (80, keeper.health);

		keeper.takeDamage = true;
		// Taking 81 from 80 leaves -1, below zero, and the player is deactivated.
		dude.SendMessage ("ApplyDamage", 81);
		Assert.False (dude.active);
	}
}
