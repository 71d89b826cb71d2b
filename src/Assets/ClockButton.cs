/*
 * Draws the clock texture full width and half as tall, centred vertically; on 1920x1080 it is 960
 * high at y = 540 - 480 = 60.
 */
using UnityEngine;

public class ClockButton : MonoBehaviour {
	public Texture2D clock ;
	public GUISkin customSkin;

	void OnGUI() {
		GUI.skin = customSkin;
		GUI.depth = 1;
		if (GUI.Button(new Rect(0, Screen.height*0.5f-Screen.width*0.5f*0.5f, Screen.width , Screen.width*0.5f), clock)) {
			ClockButton clockDelete= GetComponent<ClockButton>();
			clockDelete.enabled = false;
		}
	}

}
