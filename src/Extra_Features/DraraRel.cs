/*
 * Plays a 12-frame logo animation, then moves on to "StartScreen". Update counts 0.2 s ticks in
 * animationCounter and copies it into DraraRelCounter only while it is below 12, so the shown
 * frame stops at the last one. OnGUI draws that frame as a centred full-height square and adds the
 * squirrel after tick 9. It loads "StartScreen" once the counter passes 18, about 3.8 s in. Escape
 * quits.
 */
using UnityEngine;

//Manages the Drararel logo when the opening
public class DraraRel : MonoBehaviour
{
	public GUISkin customSkin;

	private float currentTime;
	private int animationCounter;
	private int DraraRelCounter;

	public Texture2D DraraRel1;
	public Texture2D DraraRel2;
	public Texture2D DraraRel3;
	public Texture2D DraraRel4;
	public Texture2D DraraRel5;
	public Texture2D DraraRel6;
	public Texture2D DraraRel7;
	public Texture2D DraraRel8;
	public Texture2D DraraRel9;
	public Texture2D DraraRel10;
	public Texture2D DraraRel11;
	public Texture2D DraraRel12;
	public Texture2D squirrell;

	private Texture2D[] DraraRelArray = new Texture2D[12];
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}

		currentTime = currentTime + Time.deltaTime;

		if (currentTime > 0.2f) {
			animationCounter ++;
			currentTime = 0;
		}

		if (animationCounter < 12) {
			this.DraraRelCounter = animationCounter;

		}
		
		// currentTime is exactly 0 only on the frame a tick happens, so the sound starts once, at
		// tick 10, about 2 s in.
		if (animationCounter == 10 && currentTime == 0) {
			GetComponent<AudioSource> ().Play ();
		}
	}

	void OnGUI(){
		
		GUI.skin = customSkin;
		GUI.depth = 1;

		// Rebuilt every OnGUI call from the twelve inspector textures, in frame order.
		Texture2D[] DraraRelArray = new Texture2D[] {DraraRel1, DraraRel2, DraraRel3, DraraRel4, DraraRel5, DraraRel6, DraraRel7, DraraRel8, DraraRel9, DraraRel10, DraraRel11, DraraRel12, };

		//Show the logo
		if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.5f, 0, Screen.height, Screen.height), DraraRelArray[DraraRelCounter])){
		}

		if (animationCounter > 9) {

			// The squirrel button sits against the bottom-right corner, half the screen height on
			// each side.
			if (GUI.Button(new Rect (Screen.width - Screen.height * 0.5f, Screen.height * 0.5f, Screen.height * 0.5f, Screen.height * 0.5f), squirrell)) {
				
			}
		}

		// Reached at tick 19, about 3.8 seconds after start.
		if (animationCounter > 18) {
			Application.LoadLevel("StartScreen");
		}

	}
}
