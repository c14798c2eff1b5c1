/*
 * Switches the scene between day (day 1) and night (day 2) by toggling three lights, setting
 * ambient intensity and messaging every themed-tag object. Start applies the theme saved in
 * PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class themeControl : MonoBehaviour {

	public int day = 1;

	public GameObject[] themedItems;

	public GameObject light1;
	public GameObject light2;
	public GameObject badguyLight;
	public int currentTheme = 1;

	// Use this for initialization
	public void Start () {
		currentTheme = PlayerPrefs.GetInt ("theme");
		changeTheme ();
	}

	public void setTheme () {

	}
	public void changeTheme () {
		// Saved theme 0 means day and 1 means night; any other value leaves day as it is and
		// applies nothing.
		if(currentTheme == 0){
			day = 1;
			theme ();
		}
		if(currentTheme == 1){
			day = 2;
			theme ();
		}
	}
	public void setDay () {
		day = 1;
		theme ();
		PlayerPrefs.SetInt("theme", 0);
	}
	public void setNight () {
		day = 2;
		theme ();
		PlayerPrefs.SetInt("theme", 1);
	}
	public void randomTheme () {
		// Integer Range excludes its upper bound, so roll is 1 to 3 and only 2 gives night.
		int roll = Random.Range(1, 4);
		switch (roll) {
		case 1:
		case 3:
		case 4:
			day = 1;
			theme ();
			break;
		}
		if (roll == 2) {
			day = 2;
			theme ();
		}
	}
	public void theme () {
		themedItems = GameObject.FindGameObjectsWithTag ("themed");
		// Lights and ambient are set inside this loop, so they stay unchanged when the scene has
		// no themed objects.
		foreach(GameObject i in themedItems){
			
			if(day == 1){ 
				light1.SetActive(true);
				light2.SetActive(false);
				badguyLight.SetActive(false);

				i.SendMessage("daytime", SendMessageOptions.DontRequireReceiver);
				RenderSettings.ambientIntensity = 1.0f;
			}
			
			if(day == 2){ 
				light1.SetActive(false);
				light2.SetActive(true);
				badguyLight.SetActive(true);

				i.SendMessage("night", SendMessageOptions.DontRequireReceiver);
				RenderSettings.ambientIntensity = 0.1f;
			}
		}
	}
}
