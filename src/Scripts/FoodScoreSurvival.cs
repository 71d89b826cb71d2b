/*
 * Counts food through AddOne and shows the running total with no target beside a nut button in the
 * bottom-right corner. GetScore returns that count as a float.
 */
using UnityEngine;

public class FoodScoreSurvival : MonoBehaviour {
	public GUISkin customSkin;
	public Texture2D nut;
	public GameObject squirrel;
	
	private int foodScore;
	private float scoreFinal;
	private float originalWidth = 1024;
	private float originalHeight = 768; 
	
	void Start () {
		
		foodScore = 0;
	
	}

	
	void Update () {
		
		
	}

	void OnGUI(){
		
		GUI.skin = customSkin;
		
		GUI.skin.label.fontSize = (int)(Screen.height*0.04f);
		
		if(GUI.Button(new Rect(Screen.width-Screen.height*0.2f,Screen.height*0.85f,Screen.height*0.2f,Screen.height*0.2f), nut)) {
			
		}
		// The label starts 0.04 of the screen height inside the button's left edge, so at height
		// 768 the count sits about 31 px into the 153.6 px nut button.
		GUI.Label(new Rect(Screen.width-Screen.height*0.16f,Screen.height*0.88f,Screen.height*0.2f,Screen.height*0.1f),foodScore.ToString() );
		
		
	}
	
	
	
	public void AddOne(){
		foodScore++;		
	}
	
	
	public float GetScore(){
		scoreFinal = foodScore;
		return scoreFinal;
	}
	
	
}
