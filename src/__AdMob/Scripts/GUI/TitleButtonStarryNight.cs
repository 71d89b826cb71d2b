/*
 * Draws a full-width title button, vertically centred; pressing it disables this component so it
 * disappears.
 */
using UnityEngine;

public class TitleButtonStarryNight : MonoBehaviour {
	public Texture2D title;
	public GUISkin customSkin;

	void OnGUI ()
	{
		GUI.skin = customSkin;
		GUI.depth = 1;
		// On a 1080 by 1920 screen the button is 540 tall at y = 960 - 270 = 690.
		if(GUI.Button(new Rect (0,Screen.height*0.5f-Screen.width*0.25f,Screen.width,Screen.width*0.5f),title)){
			TitleButtonStarryNight titleButtonStarryNight = this.GetComponent<TitleButtonStarryNight>();
			titleButtonStarryNight.enabled=false;
		}
	}
}
