/*
 * A trigger zone that turns the baddie object and its children on when a Player-tagged collider
 * enters, and off when it leaves.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class activateBaddie : MonoBehaviour
{
	public GameObject baddie;
	public bool canDeact;
	public bool cannon;
	public bool destOnExit;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			this.baddie.SetActiveRecursively(true);
			// The zone destroys itself on first entry, so it never turns the baddie off.
			if (this.destOnExit)
				UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
			this.baddie.SetActiveRecursively(false);
	}

	public virtual void Main()
	{
	}
}
