/*
 * Draws a home button at the top left that enables LoadingScreen and loads the StartScreen scene,
 * plus two star buttons in the bottom corners whose presses do nothing.
 */
using UnityEngine;

public class homeButton : MonoBehaviour {
	public Texture2D home;
	public Texture2D star1;
	public Texture2D star2;
	public GUISkin customSkin;

	void OnGUI ()
	{
		GUI.skin = customSkin;
		GUI.depth = 1;
		if(GUI.Button(new Rect (Screen.height*0.02f,Screen.height*0.02f,Screen.height*0.12f,Screen.height*0.12f),home)){
			LoadingScreen loadingScreen = this.GetComponent<LoadingScreen>();
			loadingScreen.enabled=true;
			Application.LoadLevel("StartScreen");
		}
		if(GUI.Button(new Rect (Screen.height*0.02f,Screen.height*0.78f,Screen.height*0.2f,Screen.height*0.2f),star1)){
		}
		// Right-aligned: x is 98% of the width minus the button size, mirroring star1's left
		// margin.
		if(GUI.Button(new Rect (Screen.width*0.98f-Screen.height*0.2f,Screen.height*0.78f,Screen.height*0.2f,Screen.height*0.2f),star2)){
		}

	}
}
