using UnityEngine;
using UnityEngine.SceneManagement;


public class DaliMenuGUI : MonoBehaviour 
{
	public Texture2D returnButton;	//Returns back to the Dali Art menu animated
	public Texture2D clock;			//Button clock
	public Texture2D ants;			//Button ants
	public Texture2D tree;			//Button tree
	public Texture2D face;			//Button face
	public GUISkin customSkin;		//Skin reference
	public Texture2D help;			//Button help

	private float range = 1;		//Used for scaling of buttons to create a break dance movement of life
	private float range1 = 1;		//Used second range
	private bool decrease = true;	//Variable to let it begin with decreasing
	
	// Use this for initialization
	void Start () 
	{

	}

	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape) )	//Catch Android return key (not supported on iOS)
		{
			LoadingScreen loadingScreen = GetComponent <LoadingScreen>();
			loadingScreen.enabled = true;
			SceneManager.LoadScene("MainMenu");
		}
	}
	
	void OnGUI()													//Code for the buttons we see in the menu, with click to start a certain game
	{ 
		GUI.skin = customSkin;										//Sets the buttons to the applicated skin

		if (decrease == true)										//If decrease is true create a scale effect from big to small
		{
			range -= 0.001f;										//Smaller!
			range1 += 0.0001f;										//bigger!
		}
		else if(decrease == false)									//If decrease is false create a scale effect from small to big
		{
			range += 0.001f;										//Bigger!
			range1 -= 0.0001f;										//Smaller!				
		}
		
		if (range > 1.1f)											//Set start of decrease
		{
			decrease = true;										//Now start decreasing
		}
		else if(range < 0.9f)										//Set start of scale
		{
			decrease = false;										//Now start increase
		}

		if (GUI.Button(new Rect(Screen.height * 0.02f, Screen.height * 0.02f, Screen.height * 0.12f, Screen.height * 0.12f), returnButton)) //Sets the size and position of the button
		{
			LoadingScreen loadingScreen = GetComponent <LoadingScreen>();
			loadingScreen.enabled = true;
			SceneManager.LoadScene("MainMenu");
		}
		
		if (GUI.Button(new Rect(Screen.width  - Screen.height * 0.14f, Screen.height * 0.02f, Screen.height * 0.12f, Screen.height * 0.12f), help)) //Sets the size and position of the button
		{
			LoadingScreen loadingScreen = GetComponent <LoadingScreen>();
			loadingScreen.enabled = true;
			SceneManager.LoadScene("DaliInfo");
		}
		
		//Face button
		if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.3f, Screen.height * 0.7f * range1 , Screen.height * 0.7f * range1), face)) //Sets the size and position of the button
		{
			LoadingScreen loadingScreen = GetComponent <LoadingScreen>();
			loadingScreen.enabled = true;
			SceneManager.LoadScene("DaliSleep2D");
		}
		

		//Clock button
		if (GUI.Button(new Rect(Screen.width * 0.13f, Screen.height * 0.5f * range1, Screen.height * 0.3f, Screen.height * 0.3f), clock)) //Sets the size and position of the button
		{
			LoadingScreen loadingScreen = GetComponent <LoadingScreen>();
			loadingScreen.enabled = true;
			SceneManager.LoadScene("DaliFlyGame");
		}
		
		//Ant buton		
		if (GUI.Button(new Rect(Screen.width * 0.005f, Screen.height * 0.65f, Screen.height * 0.28f * range, Screen.height * 0.28f * range ), ants)) //Sets the size and position of the button
		{
			LoadingScreen loadingScreen = GetComponent <LoadingScreen>();
			loadingScreen.enabled = true;
			SceneManager.LoadScene("AntGame");
		}
		
		
		//Tree button
		if (GUI.Button(new Rect(Screen.width * 0.02f * range, Screen.height * 0.01f, Screen.height * 0.7f, Screen.height * 0.7f), tree)) //Sets the size and position of the button
		{
			LoadingScreen loadingScreen = GetComponent <LoadingScreen>();
			loadingScreen.enabled = true;
			SceneManager.LoadScene("DaliFlyGame");
		}
	}
}
