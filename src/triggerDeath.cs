/*
 * Sends OnDeath to anything that enters the trigger, with no tag check; in the worldMap scene it
 * also sends spawn.
 */
using UnityEngine;

[System.Serializable]
public class triggerDeath : MonoBehaviour {

	public int damage = 3;

	public void OnTriggerEnter (Collider other) {
		other.gameObject.SendMessage("OnDeath", SendMessageOptions.DontRequireReceiver);
		if(Application.loadedLevelName == "worldMap"){
			other.gameObject.SendMessage("spawn", SendMessageOptions.DontRequireReceiver);
		}

	}

}
