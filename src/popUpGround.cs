/*
 * When the player enters the trigger and canMove is set, the object plays its "up" tween. When the
 * player leaves, it plays "wiggle" and destroys mainObject one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class popUpGround : MonoBehaviour {

	public GameObject mainObject;
	public bool canMove = true;

	// Use this for initialization
	public void Start () {
		
	}
	public void OnTriggerEnter (Collider other) {
		if(other.gameObject.CompareTag("Player") && canMove){
			iTweenEvent.GetEvent (this.gameObject, "up").Play ();
		}
	}
	public IEnumerator OnTriggerExit (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			iTweenEvent.GetEvent (this.gameObject, "wiggle").Play ();
			yield return new WaitForSeconds (1);
			Destroy (mainObject);
		}
	}
}
