using UnityEngine;

public class ScoreGUI : MonoBehaviour {
	public GUISkin customSkin;
	
	private int scoreTotal;
	private float scoreFinal;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	void OnGUI(){
		GUI.skin = customSkin;
		
		GUI.skin.label.fontSize = (int)(Screen.height*0.04f);
		
		GUI.Label(new Rect(Screen.width*0.01f,Screen.height*0.88f,Screen.height*0.4f,Screen.height*0.1f),"  Time: "+Time.timeSinceLevelLoad.ToString("0.0"));

		
	}
	
	
}
