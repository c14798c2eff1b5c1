/*
 * In Awake, grows and shifts this GUITexture's pixel inset when the screen is 1024 or 960 pixels
 * wide, and leaves other widths unchanged. Insets with x above 240 use one set of offsets and
 * those below 240 another. An x of exactly 240 is never moved. The resulting corner and center are
 * then stored.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class buttonResizeLeft : MonoBehaviour
{
	public Vector2 startingPosition;
	public Vector2 startingScreenCenter;

	public virtual void Awake()
	{
		// Example: x 300, width 100 on a 1024-wide screen becomes x 720, width 155; height and y
		// grow by 55 and 140.
		if (this.GetComponent<GUITexture>().pixelInset.x > 240)
		{
			if (Screen.width == 1024)
			{
				Rect _inset = this.GetComponent<GUITexture>().pixelInset;
				_inset.x = _inset.x + 420;
				_inset.y = _inset.y + 140;
				_inset.width = _inset.width + 55;
				_inset.height = _inset.height + 55;
				this.GetComponent<GUITexture>().pixelInset = _inset;
			}
			if (Screen.width == 960)
			{
				Rect _inset = this.GetComponent<GUITexture>().pixelInset;
				_inset.x = _inset.x + 350;
				_inset.y = _inset.y + 20;
				_inset.width = _inset.width + 85;
				_inset.height = _inset.height + 85;
				this.GetComponent<GUITexture>().pixelInset = _inset;
			}
		}
		// Checked after the first block; its offsets never bring x below 240, so an inset is moved
		// once at most.
		if (this.GetComponent<GUITexture>().pixelInset.x < 240)
		{
			if (Screen.width == 1024)
			{
				Rect _inset = this.GetComponent<GUITexture>().pixelInset;
				_inset.x = _inset.x + 25;
				_inset.y = _inset.y + 165;
				_inset.width = _inset.width + 10;
				_inset.height = _inset.height + 10;
				this.GetComponent<GUITexture>().pixelInset = _inset;
			}
			if (Screen.width == 960)
			{
				Rect _inset = this.GetComponent<GUITexture>().pixelInset;
				_inset.x = _inset.x + 35;
				_inset.y = _inset.y + 75;
				_inset.width = _inset.width + 30;
				_inset.height = _inset.height + 30;
				this.GetComponent<GUITexture>().pixelInset = _inset;
			}
		}
		this.startingPosition = new Vector2(this.GetComponent<GUITexture>().pixelInset.x, this.GetComponent<GUITexture>().pixelInset.y);
		// The center is the corner plus half the width and height, taken from the adjusted inset.
		this.startingScreenCenter = new Vector2(this.GetComponent<GUITexture>().pixelInset.x + this.GetComponent<GUITexture>().pixelInset.width * 0.5F, this.GetComponent<GUITexture>().pixelInset.y + this.GetComponent<GUITexture>().pixelInset.height * 0.5F);
	}

	public virtual void Main()
	{
	}
}
