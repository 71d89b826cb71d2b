using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class DaliGameButtons : MonoBehaviour 
{
	public Texture2D antButton;							//Creates a picture of ant game button
	public Texture2D flyButton;							//Creates a picture of fly game button
	public Texture2D sleepButton;						//Creates a picture of sleep game button
	public GUISkin customSkin;							//Skin reference
	private bool startGame;								//Used for creating a delay of 3 seconds before loading the requested game
	private bool gameStarted;							//Used to play the sound only once when a game is choosed
	private string gameToStart;							//String to call scene
	public GameObject starsStart;						//Starting star particles
	public GameObject loading;							//Loading game object reference
	
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (startGame && !gameStarted)				//If the game begin is set to true, and the game has not started
		{
			gameStarted = true;						//Game has started bool is used to play the sound once
			starsStart.SetActive (true);			//Enable stars effect start
			starsStart.GetComponent<AudioSource>().Play ();	//Play sound
			StartCoroutine (Hide ());				//Wait 3 seconds before loading the chosen game
		}
	}
	
	IEnumerator Hide ()							//Wait before starting the game
	{
		yield return new WaitForSeconds(3f);	//Wait three seconds
		starsStart.SetActive (false);			//Disable stars effect start
		LoadingScreen loadingScreen = loading.GetComponent <LoadingScreen>();	// Set reference
		loadingScreen.enabled = true;											//Enable Loading screen script
		SceneManager.LoadScene(gameToStart);										//Start the chosen scene
	}
	
	void OnGUI()															//Code for the buttons we see in the menu, with click to start a certain game
	{
		GUI.skin = customSkin;												//Sets the buttons to the applicated skin
		if (startGame == false)
		{
			if (GUI.Button(new Rect(Screen.height * 0.1f, Screen.height * 0.86f, Screen.height * 0.13f, Screen.height * 0.13f), antButton))	//Sets the size and position of the button
			{
				gameToStart = "AntGame";									//Load level with name
				startGame = true;											//Start game = true next
			}

			if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.02f, Screen.height * 0.13f, Screen.height * 0.13f), flyButton))					//Sets the size and position of the button
			{
				gameToStart = "DaliFlyGame";								//Load level with name
				startGame = true;											//Start game = true next
			}


			if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.86f, Screen.height * 0.13f, Screen.height * 0.13f), sleepButton))	//Sets the size and position of the button
			{
				gameToStart = "DaliSleep2D";								//Load level with name
				startGame = true;											//Start game = true next
			}
		}
	}
}
