/*
 * The snowball sends its damage to baddies it touches and a headBreak message to breakable blocks,
 * then removes itself. It goes half a second after hitting a breakBlock, otherwise 0.2 s after any
 * contact.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class snowball : MonoBehaviour {
	
	public int damage = 1;
	public GameObject particlePoof;
	
	private Transform thisTransform;

	// Use this for initialization
	public void Start () {
		thisTransform = GetComponent<Transform> ();
	}
	
	public IEnumerator OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("baddie")) {
			other.gameObject.SendMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);
		}
		if (other.gameObject.CompareTag("breakBlock")) {
			other.gameObject.SendMessage("headBreak", SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds (0.5f);
			Destroy(this.gameObject);
		}
		yield return new WaitForSeconds (0.2f);
		Destroy (this.gameObject);
	}
}
