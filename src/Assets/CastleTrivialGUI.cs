/*
 * Draws the trivial texture as a square half the screen height, centred both ways, so it starts a
 * quarter height down; a click disables this component.
 */
using UnityEngine;

public class CastleTrivialGUI : MonoBehaviour {
		public Texture2D trivial ;
		public GUISkin customSkin;
		
		void OnGUI() {
			GUI.skin = customSkin;
			GUI.depth = 1;
			if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.25f, Screen.height*0.25f, Screen.height*0.5f, Screen.height*0.5f), trivial)) {
				CastleTrivialGUI trivialDelete = GetComponent<CastleTrivialGUI>();
				trivialDelete.enabled = false;
			}
		}
	
}
