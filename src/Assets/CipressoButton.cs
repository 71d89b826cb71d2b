/*
 * Draws the cipresso texture as a full-height square button centred horizontally; a click disables
 * this component, hiding the button.
 */
using UnityEngine;

public class CipressoButton : MonoBehaviour {
	public Texture2D cipresso ;
	public GUISkin customSkin;

	void OnGUI() {
		GUI.skin = customSkin;
		GUI.depth = 1;
		if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.5f, 0, Screen.height , Screen.height), cipresso)) {
			CipressoButton cipressoDelete = GetComponent<CipressoButton>();
			cipressoDelete.enabled = false;
		}
	}

}
