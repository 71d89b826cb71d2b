/*
 * Draws a full-width title button, a quarter of the screen width tall, vertically centred;
 * pressing it disables this component so it stops drawing.
 */
using UnityEngine;

public class TitleButton : MonoBehaviour {
	public Texture2D title;
	public GUISkin customSkin;

	void OnGUI ()
	{
		GUI.skin = customSkin;
		GUI.depth = 1;
		if(GUI.Button(new Rect (0,Screen.height*0.5f-Screen.width*0.25f*0.5f,Screen.width,Screen.width*0.25f),title)){
			TitleButton titleButton = this.GetComponent<TitleButton>();
			titleButton.enabled=false;
		}
	}
}
