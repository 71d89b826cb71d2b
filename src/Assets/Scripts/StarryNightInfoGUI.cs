/*
 * Info screen for the Starry Night painting. Five image buttons each enable one detail component
 * on this object and disable the other four, so after any press exactly that detail is on. Escape
 * enables this object's LoadingScreen and loads the StarryNight scene.
 */
using UnityEngine;

public class StarryNightInfoGUI : MonoBehaviour {

	public Texture2D title;
	public Texture2D cipresso;
	public Texture2D interpretations;
	public Texture2D subject;
	public Texture2D village;
	public GUISkin customSkin;
    
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{ LoadingScreen loadingScreen = GetComponent<LoadingScreen>();

			loadingScreen.enabled = true;
			Application.LoadLevel("StarryNight");
		}
	}





	void OnGUI(){

		GUI.skin = customSkin;
		// Higher depth draws behind GUI with lower depth, so a component at depth 1 appears over
		// these buttons.
		GUI.depth = 2;
		
		LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
		TitleButtonStarryNight titleButtonStarryNight = GetComponent<TitleButtonStarryNight>();
		CipressoButton cipressoButton = GetComponent<CipressoButton>();
		InterpretationsButton interpretationsButton = GetComponent<InterpretationsButton>();
		SubjectButton subjectButton = GetComponent<SubjectButton>();
		VillageButton villageButton = GetComponent<VillageButton>();

		// Sizes come from screen height so the images keep their shape. The title is 0.5h wide and
		// 0.25h tall, centred horizontally. On 1920x1080 it spans x 690 to 1230 and y 0 to 270.
		if (GUI.Button(new Rect(Screen.width*0.5f - Screen.height*0.25f, 0, Screen.height*0.5f, Screen.height*0.25f),  title)) {
			titleButtonStarryNight.enabled = true;		
			
			cipressoButton.enabled = false;
			interpretationsButton.enabled = false;
			subjectButton.enabled = false;
			villageButton.enabled = false;
			
		}   
		// The lower pair are 0.5h squares flush with the bottom edge, inset 5% of width from the
		// sides. On a 1080-high screen they run from y 540 to 1080.
		if (GUI.Button(new Rect(Screen.width*0.05f , Screen.height*0.5f, Screen.height*0.5f, Screen.height*0.5f),  cipresso)) {
			cipressoButton.enabled = true;	
			
			
			   titleButtonStarryNight.enabled = false;
		   interpretationsButton.enabled = false;
		   subjectButton.enabled = false;
		   villageButton.enabled = false;
		} 
		if (GUI.Button(new Rect(Screen.width*0.95f - Screen.height*0.5f , Screen.height*0.5f, Screen.height*0.5f, Screen.height*0.5f),  interpretations)) {
			interpretationsButton.enabled = true;		

			titleButtonStarryNight.enabled = false;
			
			   cipressoButton.enabled = false;
		   subjectButton.enabled = false;
		   villageButton.enabled = false;
		} 
		if (GUI.Button(new Rect(Screen.width*0.05f , Screen.height*0.2f, Screen.height*0.5f, Screen.height*0.25f),  subject)) {
			subjectButton.enabled = true;	

			   titleButtonStarryNight.enabled = false;
			   cipressoButton.enabled = false;
		   interpretationsButton.enabled = false;
		   villageButton.enabled = false;
		} 
		if (GUI.Button(new Rect(Screen.width*0.95f - Screen.height*0.5f , Screen.height*0.2f, Screen.height*0.5f, Screen.height*0.25f),  village)) {
			villageButton.enabled = true;		
		   titleButtonStarryNight.enabled = false;
			   cipressoButton.enabled = false;
		   interpretationsButton.enabled = false;
		   subjectButton.enabled = false;
		} 
		
		
	}  
}
