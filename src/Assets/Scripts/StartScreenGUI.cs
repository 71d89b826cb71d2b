/*
 * Animates a start screen: Update steps a counter every 0.2 s, and OnGUI shows 18 title frames,
 * then 14 nameCompany frames, as buttons with no action. After the final frame it enables
 * PlayButton and shows a button toggling AudioListener.pause; Escape quits.
 */
using UnityEngine;

public class StartScreenGUI : MonoBehaviour {

	/// <summary>
	/// Grows without bound; only its values 0 to 31 change which frames are shown.
	/// </summary>
	private int animationCounter = 0;

	private int nameGameCounter = 0;
	private int nameCompanyCounter = 0;

	public Texture2D nameGame1;
	public Texture2D nameGame2;
	public Texture2D nameGame3;
	public Texture2D nameGame4;
	public Texture2D nameGame5;
	public Texture2D nameGame6;
	public Texture2D nameGame7;
	public Texture2D nameGame8;
	public Texture2D nameGame9;
	public Texture2D nameGame10;
	public Texture2D nameGame11;
	public Texture2D nameGame12;
	public Texture2D nameGame13;
	public Texture2D nameGame14;
	public Texture2D nameGame15;
	public Texture2D nameGame16;
	public Texture2D nameGame17;
	public Texture2D nameGame18;

	private Texture2D[] nameGameArray = new Texture2D[18];

	public Texture2D nameCompany1;
	public Texture2D nameCompany2;
	public Texture2D nameCompany3;
	public Texture2D nameCompany4;
	public Texture2D nameCompany5;
	public Texture2D nameCompany6;
	public Texture2D nameCompany7;
	public Texture2D nameCompany8;
	public Texture2D nameCompany9;
	public Texture2D nameCompany10;
	public Texture2D nameCompany11;
	public Texture2D nameCompany12;
	public Texture2D nameCompany13;
	public Texture2D nameCompany14;

	private Texture2D[] nameCompanyArray = new Texture2D[14];

	public Texture2D musicOn;
	public Texture2D musicOff;

	public GUISkin customSkin;

	private float currentTime = 0;

	void Start () {


		// AudioListener.pause is static, so this clears a pause left from earlier play.
		AudioListener.pause = false;
	}

		
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
		
		currentTime += Time.deltaTime;

		// Example: at 60 fps about 13 frames pass (13 × 0.0167 ≈ 0.217 > 0.2) before the counter
		// steps; leftover time is dropped by resetting to 0.
		if(currentTime > 0.2f){
			animationCounter+=1;
			currentTime = 0;
		}
		// Counter values 0 to 17 pick title frames, and 18 to 31 map to second-sequence frames 0
		// to 13; beyond 31 both counters keep their last values.
		if(animationCounter<18)
		nameGameCounter = animationCounter; 
		else if(animationCounter<32)
		nameCompanyCounter = animationCounter-18;
	}

	void OnGUI(){
		
		
		
		GUI.depth = 2;
			// Index order matches the numbered fields, so counter value n shows field n+1.
			Texture2D[] nameG = new Texture2D[]{
			nameGame1,nameGame2,nameGame3,nameGame4,nameGame5,nameGame6,nameGame7,nameGame8,nameGame9,nameGame10,nameGame11,nameGame12,nameGame13,
			nameGame14,nameGame15,nameGame16,nameGame17,nameGame18		};
			Texture2D[] nameC = new Texture2D[]{
			nameCompany1,nameCompany2,nameCompany3,nameCompany4,nameCompany5,nameCompany6,nameCompany7,nameCompany8,nameCompany9,nameCompany10,
			nameCompany11,nameCompany12,nameCompany13,nameCompany14	};
			GUI.skin = customSkin;

			if (GUI.Button(new Rect(Screen.width*0.5f - Screen.height*0.7f*4*0.5f, Screen.height*0.1f, Screen.height*0.7f*4, Screen.height*0.7f), nameG[nameGameCounter])) {
			}
			if(nameGameCounter == 17){
				if (GUI.Button(new Rect(Screen.width*0.8f - Screen.height*0.26f*0.5f*2, Screen.height*0.72f, Screen.height*0.26f*2, Screen.height*0.26f), nameC[nameCompanyCounter])) {

				}
			}

			// Runs on every GUI call after the last frame, so PlayButton is re-enabled repeatedly;
			// the toggle shows musicOn while playing and musicOff while paused.
			if(nameCompanyCounter == 13){
			
				PlayButton playButton = GetComponent<PlayButton>();
				playButton.enabled = true;
				if(!AudioListener.pause){
						if(GUI.Button(new Rect(Screen.width*0.05f , Screen.height *0.79f , Screen.height*0.12f,Screen.height*0.12f),musicOn)) {
						AudioListener.pause = true;
				
				}
				
			}
				else if(AudioListener.pause){
						if(GUI.Button(new Rect(Screen.width*0.05f, Screen.height *0.79f, Screen.height*0.12f,Screen.height*0.12f),musicOff)) {
						AudioListener.pause = false;
				
				}
				
			}
			}
			
			

    }	
}
