/*
 * Draws one full-width image button, vertically centred, and turns this component off when it is
 * clicked, so OnGUI stops drawing it.
 */
using UnityEngine;

public class MeaningButton : MonoBehaviour {
	public Texture2D meaning;
	public GUISkin customSkin;
	
	void OnGUI() 
	{
		GUI.skin = customSkin;

		GUI.depth = 1;
		
		// The height is half the screen width, and the top sits a quarter-width above mid-screen,
		// which centres the button.
		if (GUI.Button(new Rect (0f, 0.5f*Screen.height-0.25f*Screen.width, Screen.width, 0.5f*Screen.width), meaning))
		{
			MeaningButton existingScript = GetComponent<MeaningButton>();
			existingScript.enabled = false;
		}
		
	}
}
