/*
 * Shows the dancer picture as a full-height square button; clicking it switches this component
 * off, hiding the picture again.
 */
using UnityEngine;

public class DancerInfoGuitar : MonoBehaviour 
{
	public Texture2D dancer;
	public GUISkin customSkin;
	
	void OnGUI()
	{ 
		GUI.skin = customSkin;
		GUI.depth = 1;
		
		// Starting half a height left of centre centres the square: width 1920, height 1080 puts x
		// at 420.
		if (GUI.Button(new Rect(Screen.width * 0.5f - Screen.height * 0.5f, 0, Screen.height, Screen.height), dancer))
		{
			DancerInfoGuitar dancerInfoGuitar = GetComponent <DancerInfoGuitar>();
			dancerInfoGuitar.enabled= false;
		}
	}
	
}
