/*
 * Spins the object about its local z axis at rotateSpeed degrees per second.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Rotater : MonoBehaviour
{
	public int rotateSpeed = 1;
	public bool shot;

	public virtual void Update()
	{
		this.transform.Rotate(0, 0, this.rotateSpeed * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
