/*
 * Draws the start menu with Unity's immediate-mode GUI and acts on taps. The three mode buttons
 * enable the LoadingScreen component on this object and then load that mode's help scene. The
 * score and achievements buttons first authenticate the local social user, and open the
 * leaderboard or achievements UI only when that succeeds. Start also authenticates once when the
 * menu opens and only logs the result. Each button's side is a fraction of Screen.height so it
 * stays square, while its position mixes fractions of width and height.
 */
using UnityEngine;
using GooglePlayGames;


public class StarScreenMenu : MonoBehaviour {


	public Texture2D time;
	public Texture2D survival;
	public Texture2D easy;
	public Texture2D score;
	public Texture2D branch;
	public Texture2D nameApp;
	public Texture2D squirrel;
	public Texture2D achievements;

	public GUISkin customSkin;

	// Use this for initialization

	void Start(){
		Social.localUser.Authenticate((bool success) => { 
			if (success){
				Debug.Log ("Authentication successful");
			} else
				Debug.Log ("Authentication failed");
		
		});
	}

	void OnGUI(){
		
		GUI.skin = customSkin;
		GUI.depth = 1;

		// The mode buttons form a column of squares, each a quarter of screen height, at y = 25%,
		// 50% and 75% of height. On 1920x1080 this one sits at x = 950.4, y = 270, side 270.
		if (GUI.Button(new Rect(Screen.width*0.495f, Screen.height*0.25f, Screen.height*0.25f, Screen.height*0.25f), time)){
			// LoadingScreen is enabled before LoadLevel so it is active while the next scene
			// loads. GetComponent looks only on this same object.
			LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
			loadingScreen.enabled = true;
			Application.LoadLevel ("ParkTapTimeHelp");
		}

		if (GUI.Button(new Rect(Screen.width*0.485f, Screen.height*0.5f, Screen.height*0.25f, Screen.height*0.25f), survival)){
			LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
			loadingScreen.enabled = true;
			Application.LoadLevel ("SurvivalHelp");
			
		}

		if (GUI.Button(new Rect(Screen.width*0.496f, Screen.height*0.75f, Screen.height*0.25f, Screen.height*0.25f), easy)){
			LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
			loadingScreen.enabled = true;
			Application.LoadLevel ("EasyHelp");
			
		}

		// x is 0.458 of the width minus one button side, which puts this column left of the mode
		// buttons. On 1920x1080 that is 879.36 - 270 = 609.36.
		if (GUI.Button(new Rect(Screen.width*0.458f - Screen.height*0.25f, Screen.height*0.5f, Screen.height*0.25f, Screen.height*0.25f), score)){


			// Authentication runs again on every press, and the leaderboard is opened only from
			// inside the callback when success is true.
			Social.localUser.Authenticate((bool success) => { 
				if (success){
					Debug.Log ("Authentication successful");
					Social.ShowLeaderboardUI();
				} else
					Debug.Log ("Authentication failed");
				
			});
			
		}

		if (GUI.Button(new Rect(Screen.width*0.458f - Screen.height*0.25f, Screen.height*0.75f, Screen.height*0.25f, Screen.height*0.25f), achievements)){
			
			Social.localUser.Authenticate((bool success) => { 
				if (success){
					Debug.Log ("Authentication successful");
					Social.ShowAchievementsUI();
				} else
					Debug.Log ("Authentication failed");
				
			});
			
		}

		// The branch, title and squirrel buttons have empty bodies, so tapping them does nothing.
		// This one is a full-height square centred horizontally.
		if (GUI.Button(new Rect(Screen.width*0.5f - Screen.height*0.5f, 0, Screen.height, Screen.height), branch)){

			
		}

		if (GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.2f, Screen.height*0.4f, Screen.height*0.4f), nameApp)){
		}

		// x = width - 0.4*height and y = 0.6*height, so this square sits against the bottom-right
		// corner.
		if (GUI.Button(new Rect(Screen.width - Screen.height*0.4f, Screen.height*0.6f, Screen.height*0.4f, Screen.height*0.4f), squirrel)){

		}
	}
}
