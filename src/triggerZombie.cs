/*
 * A Player that enters the trigger is sent ApplyDamage with this object's damage. boom spawns the
 * poof effect, awards the object named dude a point and destroys this enemy.
 */
using UnityEngine;

[System.Serializable]
public class triggerZombie : MonoBehaviour {

	public GameObject dude;
	public int damage = 100;
	public GameObject poof;

	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			other.gameObject.SendMessage("ApplyDamage", damage);
			Debug.Log("turtle hit death trigger");
		}
	}
	public void boom () {
		Instantiate(poof, transform.position, Quaternion.identity);
		dude = GameObject.Find ("dude");
		dude.SendMessage("scorePoint", SendMessageOptions.DontRequireReceiver);
		
		Destroy (this.gameObject);
	
	}

}
