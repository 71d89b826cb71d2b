/*
 * Draws one full-height square image button centred horizontally; clicking it disables this
 * component, so the button stops drawing until something re-enables it.
 */
using UnityEngine;

public class InterpretationsButton : MonoBehaviour {
	
	public Texture2D interpretations;
	public GUISkin customSkin;
	
	void OnGUI () {
		GUI.skin = customSkin;
		GUI.depth = 1;
		if(GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.5f,0,Screen.height,Screen.height), interpretations)) {
			
			InterpretationsButton interpretationsButton = GetComponent<InterpretationsButton>();
			interpretationsButton.enabled = false;
		}
	}
}
