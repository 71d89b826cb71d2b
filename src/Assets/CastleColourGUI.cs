/*
 * Draws the colour texture as a full-height square button centred horizontally; a click disables
 * this component, so OnGUI stops drawing it.
 */
using UnityEngine;

public class CastleColourGUI : MonoBehaviour {
	public Texture2D colour ;
	public GUISkin customSkin;
	
	void OnGUI() {
		GUI.skin = customSkin;
		GUI.depth = 1;
		if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.5f, 0, Screen.height , Screen.height), colour)) {
			CastleColourGUI colourDelete = GetComponent<CastleColourGUI>();
			colourDelete.enabled = false;				
		}
	}
	
}
