/*
 * Locks the display to landscape: automatic rotation is allowed only between the two landscape
 * orientations, and the orientation is forced to landscape left.
 */
using UnityEngine;

public class ControlRotation : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The same settings are applied again every frame, so a change made elsewhere is undone on
		// the next frame while this component is enabled.
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
