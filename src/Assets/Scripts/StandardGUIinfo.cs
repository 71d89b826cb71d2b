/*
 * Returns to the scene named paintSceneName on Escape or via the top-left returnButton, enabling
 * LoadingScreen first in both cases.
 */
using UnityEngine;

public class StandardGUIinfo : MonoBehaviour {

	public Texture2D returnButton;
	public GUISkin customSkin;

	public string paintSceneName;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{	LoadingScreen loadingScreen = GetComponent<LoadingScreen>();

			loadingScreen.enabled = true;
			Application.LoadLevel(paintSceneName);
		}
	}

	void OnGUI(){
		GUI.skin = customSkin;
		GUI.depth = 3;		   
		LoadingScreen loadingScreen = GetComponent<LoadingScreen>();

		// Square of 12% of screen height, inset 2% of height from the top-left corner.
		if (GUI.Button(new Rect(Screen.height*0.02f, Screen.height*0.02f, Screen.height*0.12f, Screen.height*0.12f), returnButton)) {
			  loadingScreen.enabled = true;

			Application.LoadLevel(paintSceneName);
		}


	} 
}
