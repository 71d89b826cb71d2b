using UnityEngine;

//It shows the help button and the audio description
public class AntGUIHelp : MonoBehaviour {

	public GUISkin customSkin;

	public Texture2D help;

	void OnGUI(){
		
		GUI.skin = customSkin;
		
		if (GUI.Button(new Rect(Screen.width-Screen.height*0.14f, Screen.height*0.02f, Screen.height*0.12f, Screen.height*0.12f), help)){
			GetComponent<AudioSource>().Play();
			
		}
	}
}
