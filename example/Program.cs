// Plays one level in the console, doing the part that a scene and the engine's loop do: builds the
// level's objects with the scripts of src/ and their inspector values, then runs one frame of
// 1/30 s for each line read, holding the keys named on it (right, space), and prints the player.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

T Make<T> (string name) where T : Component, new() {
	return new GameObject (name).AddComponent<T> ();
}
GameObject Tween (string name, string tweenName) {
	// Looks the object up again by name, so it returns the first active object in the scene with
	// that name; each name passed here is used only once.
	Make<iTweenEvent> (name).tweenName = tweenName;
	return GameObject.Find (name);
}
// Starts inactive, so name and tag lookups skip it, and the game-over report lists it only after a
// script has switched it on.
GameObject Hidden (string name) {
	GameObject item = new GameObject (name);
	item.SetActive (false);
	return item;
}

// Must run first: loading destroys every object already in the scene and releases all held keys,
// so anything built before it would be gone.
Application.LoadLevel ("level1");
GameObject cameraMain = new GameObject ("Main Camera");
new GameObject ("_microManager");
new GameObject ("gameMusic");
Make<SpawnPoint> ("spawnPoint");

themeControl themes = Make<themeControl> ("themeControl");
themes.light1 = new GameObject ("light1");
themes.light2 = new GameObject ("light2");
themes.badguyLight = new GameObject ("badguyLight");
new GameObject ("ground").tag = "themed";

GameObject dude = new GameObject ("dude");
dude.tag = "Player";
CharacterController character = dude.AddComponent<CharacterController> ();
PlatformController controller = dude.AddComponent<PlatformController> ();
controller.keyboardEnabled = true;
controller.doubleJump = true;
controller.howFast = 8;
controller.jumpSound = Make<AudioSource> ("jumpSound");
controller.beatLevelSound = Make<AudioSource> ("beatLevelSound");
controller.spinParts = Make<ParticleSystem> ("spinParts");
controller.turtleHolder = Tween ("turtleHolder", "spin");
controller.controls = new GameObject ("controls");
controller.cameraMain = cameraMain;

scoreKeeper keeper = dude.AddComponent<scoreKeeper> ();
keeper.takeDamage = true;
keeper.scoreGUI = Make<Text> ("scoreText");
keeper.highScoreGUI = Make<Text> ("highScoreText");
keeper.multiGUI = Make<Text> ("multiplierText");
keeper.multiObject = keeper.multiGUI.gameObject;
keeper.multiScoreObject = new GameObject ("multiplierScore");
keeper.highScoreObject = new GameObject ("newHighScore");
keeper.fader = Tween ("fader", "fadeIn");
keeper.collectSound = Make<AudioSource> ("collectSound");
keeper.takeDamageSound = Make<AudioSource> ("takeDamageSound");
keeper.diedSound = Make<AudioSource> ("diedSound");
keeper.deathMusic = Make<AudioSource> ("deathMusic");
// The keeper and the controller share one controls object, so either script switching it on or off
// affects both.
keeper.controls = controller.controls;
keeper.cam = cameraMain;
keeper.badguy = new GameObject ("badguy");
keeper.deathParticle = Hidden ("deathParticle");
keeper.explosion = Hidden ("explosion");
keeper.gameOverGUI = new[] { Hidden ("gameOver"), Hidden ("retryButton") };

MonsterFace monster = Make<MonsterFace> ("monster");
// Parented to the player so that, once the player is switched off, the monster's scripts stop
// getting frames and messages too.
monster.transform.parent = dude.transform;
monster.character = character;
monster.animationTarget = monster.gameObject.AddComponent<Animation> ();
monster.charMesh = Make<Renderer> ("charMesh").gameObject;
monster.takeDamage = true;

// Ahead of the player on the ground: three presents, then a zombie.
List<GameObject> triggers = new List<GameObject> {
	Make<triggerPresent> ("present").gameObject,
	Make<triggerPresent> ("present").gameObject,
	Make<triggerPresent> ("present").gameObject,
	Make<triggerZombie> ("zombie").gameObject
};
// X positions of the triggers, in list order. The presents at 5 and 6.5 are 1.5 apart, more than
// the one-unit window each trigger covers, so they are entered one after the other.
float[] places = { 5, 6.5f, 12, 16 };
for (int i = 0; i < triggers.Count; i++)
	triggers[i].transform.position = new Vector3 (places[i], 0, 0);

Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode> { { "right", KeyCode.RightArrow }, { "space", KeyCode.Space } };
string[] clips = { "idle", "idleleft", "run", "jump", "land", "attack" };
HashSet<GameObject> inside = new HashSet<GameObject> ();
bool dead = false;
string line;
for (int frame = 1; (line = Console.ReadLine ()) != null; frame++) {
	// Hold replaces the held keys on every frame. Words other than right and space are dropped,
	// and an empty line releases every key. The first frame that holds space counts as its
	// key-down.
	Input.Hold (line.Split (' ', StringSplitOptions.RemoveEmptyEntries).Where (keys.ContainsKey).Select (word => keys[word]).ToArray ());
	// The frame runs before the trigger check, so entering uses the position this frame's movement
	// left the player at.
	Engine.Frame (1 / 30f);
	// The physics' part: a trigger within half a unit of the player on both axes is entered.
	foreach (GameObject trigger in triggers) {
		Vector3 at = trigger.transform.position, player = dude.transform.position;
		// Both axes must be under half a unit: a player at x 4.6, y 0 is 0.4 from the present at 5
		// and enters it. While the player is off, nothing counts as near, so each trigger it was
		// inside gets an exit.
		bool near = dude.active && Math.Abs (at.x - player.x) < 0.5f && Math.Abs (at.y - player.y) < 0.5f;
		// The bool conversion skips destroyed triggers. The set's Add returns false while the
		// player is already inside, so the enter message goes out once per stay.
		if (trigger && near && inside.Add (trigger))
			trigger.SendMessage ("OnTriggerEnter", character, SendMessageOptions.DontRequireReceiver);
		if (trigger && !near && inside.Remove (trigger))
			trigger.SendMessage ("OnTriggerExit", character, SendMessageOptions.DontRequireReceiver);
	}
	// The clip column shows the first listed clip the animation is playing, or is blank when it
	// plays none.
	Console.WriteLine ("{0,4}: x {1,6:F2}  y {2,5:F2}  {3,-8}  {4,-6}  score {5}  high {6}  health {7}",
		frame, dude.transform.position.x, dude.transform.position.y, character.isGrounded ? "grounded" : "in air",
		clips.FirstOrDefault (monster.animationTarget.IsPlaying), keeper.score, keeper.highScore, keeper.health);
	// The report prints once, on the first frame the player's object is off.
	if (!dude.active && !dead) {
		dead = true;
		Console.WriteLine ("game over: high score saved {0}; shown: {1}", PlayerPrefs.GetInt ("highScore"),
			string.Join (", ", keeper.gameOverGUI.Append (keeper.highScoreObject).Where (item => item.active).Select (item => item.name)));
	}
}
