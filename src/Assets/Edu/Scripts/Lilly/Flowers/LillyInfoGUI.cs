/*
 * Draws four image buttons with Unity's immediate-mode GUI each frame; clicking one enables its
 * matching panel component on this GameObject and disables the other three, leaving the clicked
 * panel as the only one of the four switched on. Every rect is sized from screen height.
 */
using UnityEngine;

public class LillyInfoGUI : MonoBehaviour {
	
	public Texture2D art;
	public Texture2D flowers;
	public Texture2D title;
	public Texture2D background;
	public GUISkin customSkin;
	

	void OnGUI () {
		GUI.skin = customSkin;
		GUI.depth = 2;
		
		TitleButtonLilly titleButton = GetComponent<TitleButtonLilly>();
		ArtButtonLilly artButton = GetComponent<ArtButtonLilly>();
		FlowersButtonLilly flowersButton = GetComponent<FlowersButtonLilly>();
		BackgroundButtonLilly backgroundButton = GetComponent<BackgroundButtonLilly>();
		
		// Width is half the screen height, and x subtracts half that width to centre it; at
		// 1920x1080 the rect is 540x270 at x 690.
		if(GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.25f,Screen.height*0.02f,Screen.height*0.5f,Screen.height*0.25f), title)) {
			titleButton.enabled = true;
			artButton.enabled = false;
			flowersButton.enabled = false;
			backgroundButton.enabled = false;
		}
		
		if(GUI.Button(new Rect(0,Screen.height*0.3f,Screen.height*0.6f,Screen.height*0.3f), flowers)) {
			titleButton.enabled = false;
			artButton.enabled = false;
			flowersButton.enabled = true;
			backgroundButton.enabled = false;
		}
		
		if(GUI.Button(new Rect(0,Screen.height*0.65f,Screen.height*0.6f,Screen.height*0.3f), art)) {
			titleButton.enabled = false;
			artButton.enabled = true;
			flowersButton.enabled = false;
			backgroundButton.enabled = false;
		}
		
		// A square 0.6 screen heights wide, flush with the right edge.
		if(GUI.Button(new Rect(Screen.width-Screen.height*0.6f,Screen.height*0.325f,Screen.height*0.6f,Screen.height*0.6f),background)) {
			titleButton.enabled = false;
			artButton.enabled = false;
			flowersButton.enabled = false;
			backgroundButton.enabled = true;
		}
	}	
}
