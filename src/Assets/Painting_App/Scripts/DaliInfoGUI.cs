using UnityEngine;
using UnityEngine.SceneManagement;


public class DaliInfoGUI : MonoBehaviour 
{
	public Texture2D returnButton;		//Returns back to the Interactive games menu
	public Texture2D title;				//Dali title
	public Texture2D ants;				//Dali ants art
	public Texture2D clock;				//Dali clock art
	public Texture2D meaning;			//Dali meaning story
	public Texture2D sleep;				//Dali sleep art
	public GUISkin customSkin;			//Skin reference
	
	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if (Input.GetKeyDown (KeyCode.Escape) )												//Catch Android return key (not supported on iOS)
		{
			LoadingScreen loadingScreen = GetComponent <LoadingScreen>();					//Set reference
			loadingScreen.enabled = true;													//Enable Loadingsceen script
			SceneManager.LoadScene("DaliPaintingMenu");								//Load IG menu
		}	
	}
	
	void OnGUI()											//Code for the buttons we see in the menu, with click to start a certain game
	{ 
		GUI.skin = customSkin;												//Sets the buttons to the applicated skin
		GUI.depth = 2;														//Sets the depth in front of other GUI things
		
		LoadingScreen loadingScreen = GetComponent <LoadingScreen>();		//Set reference
		TitleButton titleButton = GetComponent <TitleButton>();				//Set reference
		ClockButton clockButton = GetComponent <ClockButton>();				//Set reference
		MeaningButton meaningButton = GetComponent <MeaningButton>();		//Set reference
		AntButton antArt = GetComponent <AntButton>();						//Set reference
		SleepButton sleepArt = GetComponent <SleepButton>();				//Set reference
		
		if (GUI.Button(new Rect(Screen.height * 0.02f, Screen.height * 0.02f, Screen.height * 0.12f, Screen.height * 0.12f), returnButton)) //Sets the size and position of the button
		{
			loadingScreen.enabled = true;									//Enable Loadingsceen script
			SceneManager.LoadScene("DaliPaintingMenu");				//Load IG menu
		}
		
		//Title button
		if (GUI.Button(new Rect(Screen.width * 0.5f - Screen.height * 0.6f * 0.5f, Screen.height * 0.02f, Screen.height * 0.6f, Screen.height * 0.15f), title)) //Sets the size and position of the button
		{
			titleButton.enabled = true;										//Set titlebutton script
			clockButton.enabled = false;									//Set clockbutton script
			meaningButton.enabled = false;									//Set meaningbutton script
			antArt.enabled = false;											//Set antart script
			sleepArt.enabled = false;										//Set sleep script
		}


		
		//Clock button
		if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.25f, Screen.height * 0.5f, Screen.height * 0.25f),  clock)) //Sets the size and position of the button
		{
			titleButton.enabled = false;									//Set titlebutton script
			clockButton.enabled = true;										//Set clockbutton script
			meaningButton.enabled = false;									//Set meaningbutton script
			antArt.enabled = false;											//Set antart script
			sleepArt.enabled = false;										//Set sleep script
		}		
		
		
		//Meening button
		if (GUI.Button(new Rect(Screen.width * 0.005f, Screen.height * 0.25f, Screen.height * 0.5f, Screen.height * 0.25f), meaning)) //Sets the size and position of the button
		{
			titleButton.enabled = false;									//Set titlebutton script
			clockButton.enabled = false;									//Set clockbutton script
			meaningButton.enabled = true;									//Set meaningbutton script
			antArt.enabled = false;											//Set antart script
			sleepArt.enabled = false;										//Set sleep script
		}
		
		//Ant Art button
		if (GUI.Button(new Rect(Screen.width * 0.12f, Screen.height * 0.7f, Screen.height * 0.5f, Screen.height * 0.25f), ants)) //Sets the size and position of the button
		{
			titleButton.enabled = false;									//Set titlebutton script
			clockButton.enabled = false;									//Set clockbutton script
			meaningButton.enabled = false;									//Set meaningbutton script
			antArt.enabled = true;											//Set antart script
			sleepArt.enabled = false;										//Set sleep script
		}
		
		//Sleep Art button
		if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.7f, Screen.height * 0.5f, Screen.height * 0.25f), sleep)) //Sets the size and position of the button
		{
			titleButton.enabled = false;									//Set titlebutton script
			clockButton.enabled = false;									//Set clockbutton script
			meaningButton.enabled = false;									//Set meaningbutton script
			antArt.enabled = false;											//Set antart script
			sleepArt.enabled = true;										//Set sleep script
		}
		
	}
}
