/*
 * Whenever a Player-tagged collider enters this trigger, the lakitu object is asked to run its
 * restart method.
 */
using UnityEngine;

[System.Serializable]
public class retartTrigger : MonoBehaviour {

	public GameObject dude;
	public GameObject lakitu;

	public void Start () {
		dude = GameObject.Find ("dude");
	}
	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			lakitu.SendMessage("restart");
		}
	}
}
