/*
 * Shows the animal texture as a square button one screen height tall, centred horizontally above
 * depth-2 GUI; tapping it disables this component, removing the overlay.
 */
using UnityEngine;

public class MemoryAnimalGUI : MonoBehaviour {

    public Texture2D animal;
    public GUISkin customSkin;
	
	void OnGUI() 
	{
        GUI.skin = customSkin;

        GUI.depth = 1;

		
        if (GUI.Button(new Rect (Screen.width*0.5f-Screen.height*0.5f, 0f, Screen.height, Screen.height), animal))
        {
			MemoryAnimalGUI existingScript = GetComponent<MemoryAnimalGUI>();
			existingScript.enabled = false;
        }
		
	}
}
