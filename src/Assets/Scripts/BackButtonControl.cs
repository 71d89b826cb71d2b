using UnityEngine;

public class BackButtonControl : MonoBehaviour {

	public string backSceneName;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel(backSceneName);
		}
	}
}
