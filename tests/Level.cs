using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time, each from a fresh level.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds a level's objects as its scene holds them, with the inspector values the scripts read,
/// and runs its frames.
/// </summary>
static class Level {

	/// <summary>
	/// A fresh empty level, nothing saved.
	/// </summary>
	public static void Load (string levelName = "level1") {
		Application.LoadLevel (levelName);
		PlayerPrefs.DeleteAll ();
	}
	public static T Make<T> (string name) where T : Component, new() {
		return new GameObject (name).AddComponent<T> ();
	}
	public static GameObject Event (string name, string tweenName) {
		Make<iTweenEvent> (name).tweenName = tweenName;
		return GameObject.Find (name);
	}
	public static GameObject Hidden (string name) {
		GameObject item = new GameObject (name);
		item.SetActive (false);
		return item;
	}
	public static void Enter (Component trigger, GameObject other) {
		trigger.gameObject.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
	}
	public static void Exit (Component trigger, GameObject other) {
		trigger.gameObject.SendMessage ("OnTriggerExit", other.GetComponent<Collider> ());
	}
	/// <summary>
	/// Frames of 1/30 s, as the engine runs them; the first gives the scripts Awake and Start.
	/// </summary>
	public static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame (1 / 30f);
	}

	/// <summary>
	/// A fresh level with the player "dude" at the origin, its camera, the ad manager and the music.
	/// </summary>
	public static GameObject Player (string levelName = "level1") {
		Load (levelName);
		Make<Receiver> ("_microManager");
		new GameObject ("gameMusic");
		GameObject dude = new GameObject ("dude");
		dude.tag = "Player";
		dude.AddComponent<CharacterController> ();

		PlatformController controller = dude.AddComponent<PlatformController> ();
		controller.cameraMain = new GameObject ("Main Camera");
		controller.jumpSound = Make<AudioSource> ("jumpSound");
		controller.beatLevelSound = Make<AudioSource> ("beatLevelSound");
		controller.spinParts = Make<ParticleSystem> ("spinParts");
		controller.turtleHolder = Event ("turtleHolder", "spin");
		controller.controls = new GameObject ("controls");

		scoreKeeper keeper = dude.AddComponent<scoreKeeper> ();
		keeper.takeDamage = true;
		keeper.controls = controller.controls;
		keeper.scoreGUI = Make<Text> ("score");
		keeper.highScoreGUI = Make<Text> ("highScore");
		keeper.multiGUI = Make<Text> ("multiplier");
		keeper.multiObject = keeper.multiGUI.gameObject;
		keeper.multiScoreObject = new GameObject ("multiplierScore");
		keeper.highScoreObject = new GameObject ("newHighScore");
		keeper.fader = Event ("fader", "fadeIn");
		keeper.collectSound = Make<AudioSource> ("collectSound");
		keeper.takeDamageSound = Make<AudioSource> ("takeDamageSound");
		keeper.diedSound = Make<AudioSource> ("diedSound");
		keeper.deathMusic = Make<AudioSource> ("deathMusic");
		keeper.cam = Make<Receiver> ("cam").gameObject;
		keeper.badguy = Make<Receiver> ("badguy").gameObject;
		// Prefabs are not in the scene, so only their copies are found.
		keeper.deathParticle = Hidden ("deathParticle");
		keeper.explosion = Hidden ("explosion");
		keeper.gameOverGUI = new[] { Hidden ("gameOver"), Hidden ("retryButton") };
		return dude;
	}

	/// <summary>
	/// The monster model under the player, turned by the player's controller.
	/// </summary>
	public static MonsterFace Monster (GameObject dude) {
		MonsterFace face = Make<MonsterFace> ("monster");
		face.transform.parent = dude.transform;
		face.character = dude.GetComponent<CharacterController> ();
		face.animationTarget = face.gameObject.AddComponent<Animation> ();
		face.charMesh = Make<Renderer> ("charMesh").gameObject;
		face.takeDamage = true;
		return face;
	}
}

/// <summary>
/// Stands for a scene object whose script is outside this code, and records the messages it gets.
/// </summary>
public class Receiver : MonoBehaviour {
	public List<string> got = new List<string> ();

	public void cacheAd () { got.Add ("cacheAd"); }
	public void postScore1 () { got.Add ("postScore1"); }
	public void adLogic () { got.Add ("adLogic"); }
	public void death () { got.Add ("death"); }
	public void restart () { got.Add ("restart"); }
	public void OnDeath () { got.Add ("OnDeath"); }
	public void snowball (int damage) { got.Add ("snowball " + damage); }
	public void headBreak () { got.Add ("headBreak"); }
	public void daytime () { got.Add ("daytime"); }
	public void night () { got.Add ("night"); }
}
