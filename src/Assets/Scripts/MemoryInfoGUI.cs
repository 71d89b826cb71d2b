/*
 * Draws four image buttons that act as a menu. Clicking one enables the matching panel component
 * on the same object and disables the other three, so after any click exactly one panel is on. The
 * menu draws at depth 2, behind depth-1 panels such as the title panel.
 */
using UnityEngine;

public class MemoryInfoGUI : MonoBehaviour {

    public Texture2D title;
    public Texture2D picasso;
    public Texture2D drawing;
    public Texture2D animal;
    public GUISkin customSkin;
	
	void OnGUI() 
	{
        GUI.skin = customSkin;

        GUI.depth = 2;

        // All four components must exist on this object, or the first click throws a null
        // reference.
        MemoryTitleGUI titleInfo = GetComponent<MemoryTitleGUI>();
        MemoryPicassoGUI picassoInfo = GetComponent<MemoryPicassoGUI>();
        MemoryDrawingGUI drawingInfo = GetComponent<MemoryDrawingGUI>();
        MemoryAnimalGUI animalInfo = GetComponent<MemoryAnimalGUI>();

        // Sizes come from screen height, so the buttons stay square. The title button is centred
        // by subtracting half its 0.3-height width from mid-screen.
        if (GUI.Button(new Rect (Screen.width*0.5f-Screen.height*0.15f, Screen.height*0.02f, Screen.height*0.3f, Screen.height*0.3f), title))
        {
            titleInfo.enabled = true;
            picassoInfo.enabled = false;
            drawingInfo.enabled = false;
            animalInfo.enabled = false;
        }

        if (GUI.Button(new Rect (Screen.height*0.05f, Screen.height*0.2f, Screen.height*0.35f, Screen.height*0.35f), picasso))
        {
            titleInfo.enabled = false;
            picassoInfo.enabled = true;
            drawingInfo.enabled = false;
            animalInfo.enabled = false;
        }

        if (GUI.Button(new Rect (Screen.height*0.05f, Screen.height*0.6f, Screen.height*0.35f, Screen.height*0.35f), drawing))
        {
            titleInfo.enabled = false;
            picassoInfo.enabled = false;
            drawingInfo.enabled = true;
            animalInfo.enabled = false;
        }

        // The button starts 0.4 screen heights from the right edge, which leaves a 0.05-height
        // margin after its 0.35-height width.
        if (GUI.Button(new Rect (Screen.width-Screen.height*0.4f, Screen.height*0.4f, Screen.height*0.35f, Screen.height*0.35f), animal))
        {
            titleInfo.enabled = false;
            picassoInfo.enabled = false;
            drawingInfo.enabled = false;
            animalInfo.enabled = true;
        }
		
	}
}
