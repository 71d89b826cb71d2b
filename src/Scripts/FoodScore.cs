/*
 * Counts collected food through AddOne. Once the count reaches 20, it hides the squirrel's
 * renderers and collider, then shows the full squirrel and plays its sound. Four seconds later it
 * enables the loading screen and loads the "Won" scene. OnGUI draws a nut button with a "count/20"
 * label in the bottom-right corner, sized from the screen height.
 */
using UnityEngine;
using System.Collections;

public class FoodScore : MonoBehaviour {
	public GameObject fullSquirrel;
	public GUISkin customSkin;
	public Texture2D nut;
	public GameObject loading;
	public GameObject squirrel;
	
	private bool endStarted;
	
	private int foodScore;
	private float scoreFinal;

	
	void Start () {
		
		foodScore = 0;

	}
	

	void Update () {
	
		if(foodScore>=20 && !endStarted){

			// Set first so the ending starts only once, since foodScore stays at 20 or more on
			// every later frame.
			endStarted = true;
			
			//Si no endGame false and lanzo el final
			Renderer[] rendererComponents1 = squirrel.GetComponentsInChildren<Renderer>();
			foreach(Renderer component in rendererComponents1)
			{
				component.enabled = false;
			}
			
			squirrel.GetComponent<BoxCollider2D>().enabled = false;
			
			fullSquirrel.SetActive(true);
			
			fullSquirrel.GetComponent<AudioSource>().Play();
			
			StartCoroutine(Won());



		}
		
	}

	void OnGUI(){
		
		GUI.skin = customSkin;
		
		GUI.skin.label.fontSize = (int)(Screen.height*0.04f);
			
		if(GUI.Button(new Rect(Screen.width-Screen.height*0.2f,Screen.height*0.85f,Screen.height*0.2f,Screen.height*0.2f), nut)) {
			
		}
		GUI.Label(new Rect(Screen.width-Screen.height*0.16f,Screen.height*0.88f,Screen.height*0.2f,Screen.height*0.1f),foodScore.ToString()+ "/20");

			
	}

	
	IEnumerator Won(){
		yield return new WaitForSeconds(4);
		
		LoadingScreen loadingScreen = loading.GetComponent<LoadingScreen> ();
		loadingScreen.enabled = true;
		
		Application.LoadLevel("Won");
		
	}
	
	
	public void AddOne(){
		foodScore++;		
	}
	
	
	public float GetScore(){
		// Returns the seconds since the level loaded, not the food count.
		scoreFinal=Time.timeSinceLevelLoad;
		return scoreFinal;
	}

}
