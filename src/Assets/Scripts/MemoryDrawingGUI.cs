/*
 * Shows the drawing texture as a square button one screen height tall, centred horizontally at
 * depth 1; tapping it disables this component so the overlay disappears.
 */
using UnityEngine;

public class MemoryDrawingGUI : MonoBehaviour {

    public Texture2D drawing;
    public GUISkin customSkin;
	
	void OnGUI() 
	{
        GUI.skin = customSkin;

        GUI.depth = 1;

		
        if (GUI.Button(new Rect (Screen.width*0.5f-Screen.height*0.5f, 0f, Screen.height, Screen.height), drawing))
        {
			MemoryDrawingGUI existingScript = GetComponent<MemoryDrawingGUI>();
			existingScript.enabled = false;
        }
		
	}
}
