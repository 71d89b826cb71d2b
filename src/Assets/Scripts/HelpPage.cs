/*
 * Shows help images one at a time as a tap-to-advance button, then closes itself after the third
 * page and hands over to CanvasHelpUI if the CanvasHelp object was found.
 */
using UnityEngine;

public class HelpPage : MonoBehaviour {
	public GUISkin customSkin;
	public Texture2D[] helpTexture;
	private GameObject CanvasHelp;
	private int tapN;

	// Use this for initialization
	void Start () {
		CanvasHelp=GameObject.Find("CanvasHelp");
	}

	#region GUIpart
	void OnGUI()
	{
		GUI.skin=customSkin;
		GUI.depth=-3;

		// Square button 0.94 screen heights wide, centred horizontally; helpTexture needs at least
		// three entries.
		if(GUI.Button( new Rect(Screen.width*0.5f-Screen.height*0.47f,Screen.height*0.06f, Screen.height*0.94f,Screen.height*0.94f), helpTexture[tapN]))
		{
			// Taps go 0→1→2, and a tap on page 2 resets to 0.
			if(tapN <=1) tapN++;
			else
			{
				if(tapN == 2 && CanvasHelp==null)
				{
					tapN=0;
					gameObject.GetComponent<HelpPage>().enabled=false;
				}
				else
				{
					if(tapN == 2 && CanvasHelp!=null)
					{
						tapN=0;
						gameObject.GetComponent<HelpPage>().enabled=false;
						CanvasHelp.GetComponent<CanvasHelpUI>().enabled=true;
					}
				}
			}
		}
	}
	#endregion
}
