/*
 * Shows a large square title image, centred horizontally at depth 1 above the depth-2 menu, and
 * disables itself when clicked.
 */
using UnityEngine;

public class MemoryTitleGUI : MonoBehaviour {

    public Texture2D title;
    public GUISkin customSkin;
	
	void OnGUI() 
	{
        GUI.skin = customSkin;

        GUI.depth = 1;

		
        if (GUI.Button(new Rect (Screen.width*0.5f-Screen.height*0.4f, Screen.height*0.2f, Screen.height*0.8f, Screen.height*0.8f), title))
        {
			MemoryTitleGUI existingScript = GetComponent<MemoryTitleGUI>();
			existingScript.enabled = false;
        }
		
	}
}
