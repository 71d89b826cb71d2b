/*
 * Draws the castle information screen as five texture buttons. Each button changes which of the
 * five panel scripts on this GameObject is enabled. All five panel components are fetched every
 * frame, so they must sit on the same object. A title, colour, art or trivial click enables only
 * its own panel and disables the other four.
 */
using UnityEngine;

public class CastleInfoGUI : MonoBehaviour {
	public Texture2D title ;
	public Texture2D art;
	public Texture2D colour;
	public Texture2D painting;
	public Texture2D trivial;
	public GUISkin customSkin;

	void OnGUI() {
		GUI.skin = customSkin;
		// Depth 2 draws these buttons beneath the panels, which use depth 1 and so appear on top.
		GUI.depth = 2;
		CastleTitleGUI titleShow = GetComponent<CastleTitleGUI>();
		CastleArtGUI artShow = GetComponent<CastleArtGUI>();
		CastleColourGUI colourShow = GetComponent<CastleColourGUI>();
		CastlePaintingGUI paintingShow = GetComponent<CastlePaintingGUI>();
		CastleTrivialGUI trivialShow = GetComponent<CastleTrivialGUI>();

		if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.2f, Screen.height*0.02f, Screen.height*0.4f, Screen.height*0.2f), title)) 
		{
			titleShow.enabled = true;
			artShow.enabled = false;
			colourShow.enabled = false;
			paintingShow.enabled = false;
			trivialShow.enabled = false;
		}
		// The painting and colour buttons form a left column of 0.4-height squares at x = 0.05
		// height, at y = 0.2 and y = 0.6 heights, so the lower one reaches the bottom edge.
		if (GUI.Button(new Rect(Screen.height*0.05f, Screen.height*0.2f, Screen.height*0.4f, Screen.height*0.4f), painting)) 
		{
			titleShow.enabled = false;
			artShow.enabled = false;
			colourShow.enabled = false;
			paintingShow.enabled = art;
			trivialShow.enabled = false;
		}
		if (GUI.Button(new Rect(Screen.height*0.05f, Screen.height*0.6f, Screen.height*0.4f, Screen.height*0.4f), colour)) 
		{
			titleShow.enabled = false;
			artShow.enabled = false;
			colourShow.enabled = true;
			paintingShow.enabled = false;
			trivialShow.enabled = false;
		}
		
		// Right-side buttons are placed from Screen.width: on a 1920x1080 screen the art button
		// starts at 1920 - 378 = 1542 and is 324 wide.
		if (GUI.Button(new Rect(Screen.width-Screen.height*0.35f, Screen.height*0.2f,  Screen.height*0.3f, Screen.height*0.6f), art)) 
		{
			titleShow.enabled = false;
			artShow.enabled = true;
			colourShow.enabled = false;
			paintingShow.enabled = false;
			trivialShow.enabled = false;
		}
		if (GUI.Button(new Rect(Screen.width-Screen.height*0.3f, Screen.height*0.8f, Screen.height*0.2f, Screen.height*0.2f), trivial)) 
		{
			titleShow.enabled = false;
			artShow.enabled = false;
			colourShow.enabled = false;
			paintingShow.enabled = false;
			trivialShow.enabled = true;
		}
		
	}

}
