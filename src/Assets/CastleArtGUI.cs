/*
 * Draws the art texture as a full-height button half the screen height wide, centred horizontally;
 * a click disables this component, hiding it.
 */
using UnityEngine;

public class CastleArtGUI : MonoBehaviour {
	public Texture2D art ;
	public GUISkin customSkin;
	
	void OnGUI() {
		GUI.skin = customSkin;
		GUI.depth = 1;
		if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.25f, 0, Screen.height*0.5f, Screen.height), art)) {
			CastleArtGUI artDelete = GetComponent<CastleArtGUI>();
			artDelete.enabled = false;
		}
	}
	
}
