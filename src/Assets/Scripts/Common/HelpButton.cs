/*
 * Toggles a help arrow from an on-screen button, playing a sound when shown and hiding it after
 * ten seconds.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour {


	
	public GUISkin customSkin;
	public Texture2D help;
	public GameObject arrow;
	private bool helpVisible;
	/// <summary>
	/// Starting above 10 keeps help hidden; hiding by button resets it to 20 likewise.
	/// </summary>
	private float timer=20f;

	// Update is called once per frame
	void Update () {
		timer=timer+Time.deltaTime;
		if(!helpVisible){
			arrow.SetActive(false);
		}else{
			arrow.SetActive(true);
		}
		if(timer>10f && helpVisible){
			helpVisible=false;
			arrow.SetActive(false);
		}
	}



	void OnGUI() {
		GUI.skin=customSkin;
		if(GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.06f,Screen.height*0.02f,Screen.height*0.12f,Screen.height*0.12f),help)){
			if(!helpVisible){
				helpVisible=true;
				GetComponent<AudioSource>().Play();
				timer=0f;
			}else{
				helpVisible=false;
				timer=20f;
			}

		}
	}
}
