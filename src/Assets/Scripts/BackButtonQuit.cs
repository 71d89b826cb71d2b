using UnityEngine;

public class BackButtonQuit : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The Escape key code also reports the Android back button, so both quit.
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}
}
