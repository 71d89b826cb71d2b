/*
 * Shows the lost screen. Start finds the "SceneName" object and reads the scene to retry from its
 * StoreSceneName component. OnGUI draws retry and menu buttons that enable the LoadingScreen and
 * load that scene or "StartScreen". It also draws branch, dead-squirrel and title images as
 * buttons that do nothing when clicked.
 */
using UnityEngine;

public class Lost : MonoBehaviour {
	public GUISkin customSkin;
	public Texture2D deadSquirrel;
	public Texture2D retry;
	public Texture2D menu;
	public Texture2D branch;
	public Texture2D nameApp;


	private string retrySceneName;
	private GameObject oldSceneName;


	// Use this for initialization
	void Start () {
		// If no object named "SceneName" is in this scene, Find returns null and the GetComponent
		// call on the next line throws.
		oldSceneName = GameObject.Find ("SceneName");
		StoreSceneName sn = oldSceneName.GetComponent<StoreSceneName>();
		retrySceneName = sn.ReturnOldSceneName ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		
		GUI.skin = customSkin;

		
		GUI.depth=1;
		
		if (GUI.Button(new Rect(Screen.width*0.485f,Screen.height*0.5f,Screen.height*0.25f,Screen.height*0.25f), retry)){	
			
			LoadingScreen loadingScreen = GetComponent<LoadingScreen> ();
			loadingScreen.enabled = true;
			Application.LoadLevel (retrySceneName);
			
		}
		
		if (GUI.Button(new Rect(Screen.width*0.496f, Screen.height*0.75f,Screen.height*0.25f,Screen.height*0.25f), menu)){
			
			LoadingScreen loadingScreen = GetComponent<LoadingScreen> ();
			loadingScreen.enabled = true;
			Application.LoadLevel ("StartScreen");
			
		}
		
		if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.5f,0,Screen.height,Screen.height), branch)){	
			
			
		}
		
		
		if (GUI.Button(new Rect(Screen.width-Screen.height*0.4f,Screen.height*0.6f,Screen.height*0.4f,Screen.height*0.4f), deadSquirrel)){	
			
			
		}


		
		if (GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.25f,Screen.height*0.4f,Screen.height*0.4f), nameApp)){	
			
		}

		
		
		
		
	}
}
