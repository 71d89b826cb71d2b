/*
 * Shows the art picture as a full-height square button; clicking it switches this component off,
 * hiding the picture again.
 */
using UnityEngine;

public class DancerInfoArt : MonoBehaviour 
{
	public Texture2D art;
	public GUISkin customSkin;
	
	void OnGUI()
	{ 
		GUI.skin = customSkin;
		// A lower depth draws on top, so this covers depth 2 GUI.
		GUI.depth = 1;
		
		if (GUI.Button(new Rect(Screen.width * 0.5f - Screen.height * 0.5f, 0, Screen.height, Screen.height), art))
		{
			DancerInfoArt artInfo = GetComponent <DancerInfoArt>();
			artInfo.enabled= false;
		}
	}
	
}
