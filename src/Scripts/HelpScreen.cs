using UnityEngine;

public class HelpScreen : MonoBehaviour {
    public GUISkin customSkin;

    public string nextSceneName;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

        //Asignamos el escape para salir
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        	//we don't do much... just load a level
        	LoadingScreen loadingScreen = GetComponent<LoadingScreen> ();
			loadingScreen.enabled = true;
			Application.LoadLevel ("StartScreen");
        }

	}

    void OnGUI()
    {
        

        GUI.skin = customSkin;

        GUI.depth = 3;

        LoadingScreen loadingScreen = GetComponent<LoadingScreen> ();

        if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty))
        {
            //we don't do much... just load a level
            loadingScreen.enabled = true;
            Application.LoadLevel(nextSceneName);
        }


    }
}
