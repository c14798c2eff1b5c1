/*
 * Sends ApplyDamage with its damage to any Player it touches.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class bulletBaddie : MonoBehaviour
{
	public int damage = 1;

	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
			other.gameObject.BroadcastMessage("ApplyDamage", this.damage);
		// The three-second wait and self-destroy follow any collider's entry, not only a player's.
		yield return new WaitForSeconds(3);
		Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}
