/*
 * Draws a return button at the top-left leading to the DaliPaintingMenu scene and an info button
 * at the top-right leading to infoSceneName. Escape also returns to the menu, and every path
 * enables LoadingScreen before loading.
 */
using UnityEngine;

public class StandardGUIpaintingsDali : MonoBehaviour {


	public Texture2D returnButton;
	public Texture2D info;
	public GUISkin customSkin;

	public string infoSceneName;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{ LoadingScreen loadingScreen = GetComponent<LoadingScreen>();

			loadingScreen.enabled = true;
			Application.LoadLevel("DaliPaintingMenu");
		}
	}

	void OnGUI(){
		GUI.skin = customSkin;

		if (GUI.Button(new Rect(Screen.height*0.02f, Screen.height*0.02f, Screen.height*0.12f, Screen.height*0.12f), returnButton)) {
			LoadingScreen loadingScreen = GetComponent<LoadingScreen>();

			loadingScreen.enabled = true;

			Application.LoadLevel("DaliPaintingMenu");
		} 
	

		// Right-aligned: x is width minus 14% of height, leaving a 2% margin after the 12% button.
		if (GUI.Button(new Rect(Screen.width-Screen.height*0.14f, Screen.height*0.02f, Screen.height*0.12f, Screen.height*0.12f), info)) {

			LoadingScreen loadingScreen = GetComponent<LoadingScreen>();

			loadingScreen.enabled = true;
			Application.LoadLevel(infoSceneName);

		}   


	} 
}
