/*
 * Draws a full-width button half the screen width tall, centred vertically. Pressing it disables
 * the SleepButton on this object, which stops OnGUI drawing the button.
 */
using UnityEngine;

public class SleepButton : MonoBehaviour {

	public Texture2D sleep;
	public GUISkin customSkin;


	void OnGUI(){
		GUI.skin = customSkin;
		GUI.depth = 1;
		if (GUI.Button(new Rect(0, Screen.height*0.5f - Screen.width*0.5f*0.5f , Screen.width, Screen.width*0.5f), sleep)) {  
			SleepButton sleepButton = GetComponent<SleepButton>();
			sleepButton.enabled = false;

		}  
	}
}
