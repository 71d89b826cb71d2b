using UnityEngine;

public class DancerInfoGUI : MonoBehaviour 
{
	public Texture2D title;						//Info title
	public Texture2D guitar;					//Info guitar
	public Texture2D art;						//Info art 
	public Texture2D painting;					//Info painting
	public Texture2D spanish;					//Info spanish dancer
	public GUISkin customSkin;					//Skin
	
	void OnGUI()															//Code for the buttons we see in the menu, with click to start a certain game
	{ 
		GUI.skin = customSkin;												//Sets the buttons to the applicated skin
		GUI.depth = 2;														//Always put it in front
		
		DancerInfoTitle dancerInfoTitle = GetComponent <DancerInfoTitle >();//Set reference
		DancerInfoGuitar dancerInfoGuitar = GetComponent <DancerInfoGuitar >();	//Set reference
		DancerInfoArt dancerInfoArt = GetComponent <DancerInfoArt >();		//Set reference
		DancerInfoPainting dancerInfoPainting = GetComponent <DancerInfoPainting >();	//Set reference	
		DancerInfoSpanish dancerInfoSpanish = GetComponent <DancerInfoSpanish >();		//Set reference	
		
		//Title button
		if (GUI.Button(new Rect(Screen.width * 0.5f - Screen.height * 0.2f, Screen.height * 0.02f, Screen.height * 0.4f, Screen.height * 0.2f), title)) //Sets the size and position of the button
		{
			dancerInfoTitle.enabled= true;									//Enable title info script, disable the others
			dancerInfoGuitar.enabled= false;
			dancerInfoArt.enabled= false;
			dancerInfoPainting.enabled= false;
			dancerInfoSpanish.enabled= false;
		}
		
		
		//Guitar button
		if (GUI.Button(new Rect(Screen.height * 0.05f, Screen.height * 0.2f, Screen.height * 0.4f, Screen.height * 0.4f), guitar)) //Sets the size and position of the button
		{
			dancerInfoTitle.enabled = false;
			dancerInfoGuitar.enabled= true;
			dancerInfoArt.enabled= false;
			dancerInfoPainting.enabled= false;
			dancerInfoSpanish.enabled= false;
		}
		
		
		//Art button
		if (GUI.Button(new Rect(Screen.height * 0.05f, Screen.height * 0.6f, Screen.height * 0.4f, Screen.height * 0.4f), art)) //Sets the size and position of the button
		{
			dancerInfoTitle.enabled = false;
			dancerInfoGuitar.enabled= false;
			dancerInfoArt.enabled= true;
			dancerInfoPainting.enabled= false;
			dancerInfoSpanish.enabled= false;
		}
		
		//Painting button
		if (GUI.Button(new Rect(Screen.width - Screen.height * 0.45f, Screen.height * 0.2f, Screen.height * 0.4f, Screen.height * 0.4f), painting)) //Sets the size and position of the button
		{
			dancerInfoTitle.enabled = false;
			dancerInfoGuitar.enabled= false;
			dancerInfoArt.enabled= false;
			dancerInfoPainting.enabled= true;
			dancerInfoSpanish.enabled= false;
		}
		
		//Spanish button
		if (GUI.Button(new Rect(Screen.width - Screen.height * 0.45f, Screen.height * 0.6f, Screen.height * 0.4f, Screen.height * 0.4f), spanish)) //Sets the size and position of the button
		{
			dancerInfoTitle.enabled = false;
			dancerInfoGuitar.enabled= false;
			dancerInfoArt.enabled= false;
			dancerInfoPainting.enabled= false;
			dancerInfoSpanish.enabled= true;
		}		
	}
}
