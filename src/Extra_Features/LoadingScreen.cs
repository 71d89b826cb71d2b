/*
 * Draws a full-screen loading overlay: a background texture over the whole screen, a square
 * loading image centred horizontally, and a logo in the bottom-right corner.
 */
using UnityEngine;

//Class to manage the loading screen when applications change scene.

public class LoadingScreen : MonoBehaviour {

	public Texture2D texture;
	public Texture2D loading;
	public Texture2D logo;
	
	public GUISkin customSkin;
	
	void OnGUI(){
		
		GUI.skin = this.customSkin;
		// Depth -10 draws this GUI above GUI from scripts with a higher depth.
		GUI.depth = -10;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
		
		if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.5f, 0, Screen.height, Screen.height), loading)){
		}

		// The logo is a square one fifth of the screen height on a side, so a 1080-pixel screen
		// gives a 216-pixel square at y = 864.
		if (GUI.Button (new Rect (Screen.width - (Screen.height*0.2f), Screen.height * 0.8f, Screen.height * 0.2f, Screen.height * 0.2f), logo)) {
		}


	}
}
