/*
 * Draws the painting texture as a full-height square button centred horizontally; a click disables
 * this component, so the button disappears.
 */
using UnityEngine;

public class CastlePaintingGUI : MonoBehaviour {
	public Texture2D painting ;
	public GUISkin customSkin;

	void OnGUI() {
		GUI.skin = customSkin;
		GUI.depth = 1;
		if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.5f, 0, Screen.height , Screen.height), painting)) {
			CastlePaintingGUI paintingDelete = GetComponent<CastlePaintingGUI>();
			paintingDelete.enabled = false;
		}
	}

}
