/*
 * Draws the background texture as a full-height square button centred horizontally; a click
 * disables this component, so the button stops being drawn.
 */
using UnityEngine;

public class BackgroundButtonLilly : MonoBehaviour {
	public Texture2D background ;
	public GUISkin customSkin;

	void OnGUI() {
		GUI.skin = customSkin;
		GUI.depth = 1;
		if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.5f, Screen.height*0, Screen.height , Screen.height), background)) {
			BackgroundButtonLilly backgroundDelete = GetComponent<BackgroundButtonLilly>();
			backgroundDelete.enabled = false;
		}
	}

}
