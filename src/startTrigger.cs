/*
 * On entry, a Player-tagged collider is sent levelSpawn, which moves it to the object named
 * spawnPoint.
 */
using UnityEngine;

[System.Serializable]
public class startTrigger : MonoBehaviour {

	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			other.gameObject.SendMessage("levelSpawn", SendMessageOptions.DontRequireReceiver);
		}
	}
}
