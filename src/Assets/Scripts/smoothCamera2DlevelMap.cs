/*
 * Lets a single finger drag the map camera against the finger's direction once the swipe from the
 * touch start exceeds 30 pixels. Every frame it then clamps the position to bounds scaled by the
 * orthographic size.
 */
using UnityEngine;

public class smoothCamera2DlevelMap : MonoBehaviour {

	public Vector2 maxXAndY;
	public Vector2 minXAndY;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	Vector2 currentSwipe;
	public float dampTime = 0.15f;
	private Vector3 velocity = Vector3.zero;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount == 1) {
			Touch touch = Input.GetTouch (0);
			
			if (touch.phase == TouchPhase.Began) {
				firstPressPos=new Vector2(touch.position.x, touch.position.y);
			}
			if (touch.phase == TouchPhase.Moved) {
				
				secondPressPos=new Vector2(touch.position.x, touch.position.y);
				currentSwipe=secondPressPos-firstPressPos;
				
				if(currentSwipe.magnitude>30)
				{	
					//drag using screen speed
					float timeDifference;
					// This scales the move by frame time over touch time; a zero touch.deltaTime
					// gives NaN or infinity, so the ratio falls back to 1.
					timeDifference=Time.deltaTime/touch.deltaTime;
					if(float.IsNaN(timeDifference)||float.IsInfinity(timeDifference)){
						timeDifference=1;
					}
					transform.Translate(-touch.deltaPosition.x*timeDifference*0.3f, -touch.deltaPosition.y*timeDifference*0.3f, 0);
					
				}
			}	
		}	
		
		
		// The bounds shrink as orthographicSize grows: a size of 300 keeps minXAndY.x unchanged,
		// and a size of 600 halves it.
		float clampedX = Mathf.Clamp(transform.position.x, minXAndY.x*300/GetComponent<Camera>().orthographicSize, maxXAndY.x*300/GetComponent<Camera>().orthographicSize);
		float clampedY = Mathf.Clamp (transform.position.y, minXAndY.y*450/GetComponent<Camera>().orthographicSize, maxXAndY.y*450/GetComponent<Camera>().orthographicSize);
		transform.position = new Vector3 (clampedX, clampedY, transform.position.z);
	}
}
