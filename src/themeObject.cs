using UnityEngine;

/// <summary>
/// Has no behaviour. Themed objects receive daytime and night messages from themeControl.
/// </summary>
[System.Serializable]
public class themeObject : MonoBehaviour {


	// Use this for initialization
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
