/*
 * Draws a full-width button, half the screen width tall and vertically centred; pressing it
 * disables this component, hiding it.
 */
using UnityEngine;

public class VillageButton : MonoBehaviour {
	public Texture2D village;
	public GUISkin customSkin;

	void OnGUI ()
	{
		GUI.skin = customSkin;
		GUI.depth = 1;
		if(GUI.Button(new Rect (0,Screen.height*0.5f-Screen.width*0.25f,Screen.width,Screen.width*0.5f),village)){
			VillageButton villageButton = this.GetComponent<VillageButton>();
			villageButton.enabled=false;
		}
	}
}
