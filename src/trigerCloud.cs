/*
 * Hides standOn while the player is inside this trigger and shows it again when the player leaves.
 */
using UnityEngine;

[System.Serializable]
public class trigerCloud : MonoBehaviour {

	public GameObject standOn;

	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			standOn.gameObject.active = false;
		}
	}
	public void OnTriggerExit (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			standOn.gameObject.active = true;
		}
	}

}
