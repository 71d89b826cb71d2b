/*
 * Returns to the DaliPaintingMenu scene when Escape (the Android back button) is pressed or the
 * top-left return button is clicked. Before loading, it enables the LoadingScreen on the same
 * GameObject so the overlay shows while the scene loads.
 */
using UnityEngine;

public class AntGameGUI : MonoBehaviour {
	
	public Texture2D returnButton;

	public GUISkin customSkin;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// This needs a LoadingScreen component on this GameObject.
			LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
			loadingScreen.enabled = true;
			Application.LoadLevel ("DaliPaintingMenu");
		}
	}

	void OnGUI(){


		GUI.skin = customSkin;

		// The square button is 12% of the screen height on a side, inset by 2% of the height from
		// the top and left edges.
		if (GUI.Button(new Rect(Screen.height*0.02f, Screen.height*0.02f, Screen.height*0.12f, Screen.height*0.12f), returnButton)){

			LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
			loadingScreen.enabled = true;
			Application.LoadLevel ("DaliPaintingMenu");
		}
	}

}
