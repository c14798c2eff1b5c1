/*
 * Tracks the player's health, score, multiplier and high score, and updates the UI text and sounds
 * to match. Pickups call scorePoint, hazards send ApplyDamage, and flag raises the multiplier that
 * scales every later point. Start reads the high score from PlayerPrefs, and only death writes it
 * back. death also notifies the camera and the bad guy and switches on the game-over UI.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class scoreKeeper : MonoBehaviour {

	public string level;

	public int health = 100;
	public GameObject trail;
	public GameObject redSquare;

	public bool takeDamage;

	public GameObject[] gameOverGUI;
	public GameObject explosion;
	public GameObject deathParticle;
	public GameObject controls;

	public AudioSource collectSound;
	public AudioSource diedSound;
	public AudioSource deathMusic;
	public AudioSource takeDamageSound;
	public AudioSource breakSound;

	public int score;
	public int highScore;
	public Text scoreGUI;
	public Text highScoreGUI;
	public GameObject fader;
	public GameObject target;
	private Transform thisTransform;
	public bool canScore = true;
	public GameObject wtf;

	public GameObject cam;
	public GameObject badguy;

	public int multi = 1;
	public Text multiGUI;
	public GameObject multiObject;
	public GameObject multiScoreObject;
	public GameObject highScoreObject;
	public bool scoredNewHigh;
	public GameObject microManageObject;

	public void Awake(){
		// This lookup runs in Awake so the field is set before Start sends cacheAd; none of the
		// messages sent to this object require a receiver.
		microManageObject = GameObject.Find ("_microManager");
	}

	public IEnumerator Start () {
		microManageObject.SendMessage("cacheAd", SendMessageOptions.DontRequireReceiver);
		multiObject.SetActive(false);
		multiScoreObject.SetActive(false);
		highScoreObject.SetActive(false);
		score = 0;
		scoreGUI.text = string.Empty + score;
		highScore = PlayerPrefs.GetInt("highScore");
		highScoreGUI.text = string.Empty + highScore;
		iTweenEvent.GetEvent (fader, "fadeIn").Play ();
		yield return new WaitForSeconds (2.8f);
	}
	public void levelSpawn(){
		GameObject startPoint = GameObject.Find ("spawnPoint");
		transform.position = startPoint.transform.position;
	}
	/// <summary>
	/// Damage counts only while takeDamage is true. With 100 health and 100 damage, health reaches
	/// 0, so the 0.1 s immunity runs first and death follows after it. A negative result calls
	/// death at once.
	/// </summary>
	public IEnumerator ApplyDamage (int damage){
		if(takeDamage){
			health -= damage;
			takeDamageSound.Play();
			if(health >= 0){
				takeDamage = false;
				yield return new WaitForSeconds(0.1f);
				takeDamage = true;
			}
			if(health <= 0){
				death();
			}
		}
	}
	public IEnumerator flag () {
		multi++;
		multiObject.SetActive(true);
		multiScoreObject.SetActive(true);
		multiGUI.text = "multiplier x " + multi;
		yield return new WaitForSeconds (3f);
		multiObject.SetActive(false);
	}
	public void scorePoint () {
		// canScore blocks further points for 0.2 s after each one, so overlapping pickups in that
		// window add nothing.
		if (canScore) {
			canScore = false;
			// Points are scaled by the multiplier: after two flag calls multi is 3, so one pickup
			// adds 3.
			score += 1 * multi;
			scoring();
			StartCoroutine (timer ());
			collectSound.Play();
		}
	}
	public IEnumerator timer () {
		yield return new WaitForSeconds (0.2f);
		canScore = true;
	}
	public void scoring () {
		scoreGUI.text = string.Empty + score;
		if (score > highScore) {
			highScore = score;
			highScoreGUI.text = string.Empty + highScore;
			scoredNewHigh = true;
		}
	}
	public void death () {
		PlayerPrefs.SetInt("highScore", highScore);
		cam.SendMessage("death");
		badguy.SendMessage("death");
		diedSound.Play();
		deathMusic.Play();
		GameObject gameMusic = GameObject.Find("gameMusic");
		Destroy (gameMusic);
		microManageObject.SendMessage("postScore1", SendMessageOptions.DontRequireReceiver);
		Instantiate(deathParticle, transform.position, Quaternion.identity);
		Instantiate(explosion, transform.position, Quaternion.identity);
		scoring ();
		controls.SetActive(false);
		foreach (GameObject i in gameOverGUI) {
			i.SetActive(true);
		}
		multiObject.SetActive(false);
		microManageObject.SendMessage("adLogic", SendMessageOptions.DontRequireReceiver);

		if(scoredNewHigh){
			highScoreObject.SetActive(true);
		}

		// The player object is disabled last, after the effects have been spawned at its position.
		this.gameObject.SetActive(false);
	}
}
