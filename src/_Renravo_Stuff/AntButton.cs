using UnityEngine;

public class AntButton : MonoBehaviour {

	public Texture2D ant;

	public GUISkin customSkin;

	void OnGUI(){
		
		GUI.skin = customSkin;
		GUI.depth = 1;

		//When pressed the animation is quit, passing to the next
		if (GUI.Button(new Rect(0 , Screen.height*0.5f-Screen.width*0.5f*0.5f, Screen.width, Screen.width*0.5f), ant)){
			AntButton antButton = GetComponent<AntButton>();
			antButton.enabled = false;
			
		}
		
	}
}
