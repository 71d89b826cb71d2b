using UnityEngine;

// Camera class to magnify the vision of the camera from certain screen sizes

public class CameraAdjust2D : MonoBehaviour {

	private float screenRatio;
	
	// Use this for initialization
	void Start () {
		float screenHeight = Screen.height;
		float screenWidth = Screen.width;
		screenRatio = screenWidth / screenHeight;
		
		if (screenRatio < 1.45f) {
			GetComponent<Camera>().orthographicSize = 100;
		} else {
			GetComponent<Camera>().orthographicSize = 90;
		}
	}	

	// Update is called once per frame
	void Update () {
	}
}
