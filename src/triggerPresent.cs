/*
 * A pickup: when the player enters, it sends scorePoint, which requires a receiver, and then
 * destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class triggerPresent : MonoBehaviour {

	public GameObject soulPoof;
	public GameObject thePoof;
	public GameObject player;

	// Use this for initialization
	public void Start () {
	
	}
	
	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			other.gameObject.SendMessage("scorePoint");
			Destroy (this.gameObject);	
		}
	}

}
