/*
 * Draws a square play button centred horizontally just below mid-screen; pressing it enables the
 * LoadingScreen component and loads the ParkTap scene.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {
	public Texture2D playButton;
	public GUISkin customSkin;

	void OnGUI ()
	{
		GUI.skin = customSkin;
		GUI.depth = 1;
		if(GUI.Button(new Rect (Screen.width*0.5f-Screen.height*0.13f,Screen.height*0.5f,Screen.height*0.26f,Screen.height*0.26f),playButton)){
			LoadingScreen loadingScreen = this.GetComponent<LoadingScreen>();
			loadingScreen.enabled=true;
			Application.LoadLevel("ParkTap");
		}

	}
}
