/*
 * Shows the dancer picture as a full-height square button; clicking it switches this component
 * off, hiding the picture again.
 */
using UnityEngine;

public class DancerInfoSpanish : MonoBehaviour 
{
	public Texture2D dancer;
	public GUISkin customSkin;
	
	void OnGUI()
	{ 
		GUI.skin = customSkin;
		// Depth 1 draws above the depth 2 info menu buttons drawn by DancerInfoGUI.
		GUI.depth = 1;
		
		if (GUI.Button(new Rect(Screen.width * 0.5f - Screen.height * 0.5f, 0, Screen.height, Screen.height), dancer))
		{
			DancerInfoSpanish dancerInfoSpanish = GetComponent <DancerInfoSpanish>();
			dancerInfoSpanish.enabled= false;
		}
	}
	
}
