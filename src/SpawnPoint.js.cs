/*
 * Draws a player icon at this position in the editor's scene view.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class SpawnPoint : MonoBehaviour
{
	public virtual void OnDrawGizmos()
	{
		Gizmos.DrawIcon(this.transform.position, "Player Icon.tif");
	}

	public virtual void Main()
	{
	}
}
