/// <summary>
/// Camera adjust.cs
/// Change camera properly
/// </summary>
using UnityEngine;

public class CameraAdjust3D : MonoBehaviour
{
	private float screenRatio;
	// Use this for initialization
	void Start()
	{
		float screenHeight = Screen.height;
		float screenWidth = Screen.width;
		
		screenRatio = screenWidth / screenHeight;
		if (screenRatio < 1.45f)
		{
			// View all scene
			GetComponent<Camera>().fieldOfView = 33;
		}else {
			GetComponent<Camera>().fieldOfView = 25;
		}		
	}	
	
	// Update is called once per frame
	void Update()
	{
	}	
}
