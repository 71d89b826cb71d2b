using UnityEngine;

// This class is used to bypass the bug in some phones that does not initialise the guitexture 

public class GuiTexture : MonoBehaviour {

	private int numberofcheck;
	private float timer;
	// Use this for initialization
	void Start () {
		GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		numberofcheck = 0;
		timer = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		timer = timer - Time.deltaTime;
		if (timer < 0 && numberofcheck < 10)
		{
			GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
			numberofcheck++;
			timer = 0.5f;
		}
	
	}
}
