/*
 * Pans the camera with a one-finger swipe, unless the touch began on the ligand-tagged object, and
 * then clamps the position to bounds scaled by zoom. Two or more fingers skip panning.
 */
using UnityEngine;

public class smoothCamera2Dgeneral : MonoBehaviour {

	public Vector2 maxXAndY;
	public Vector2 minXAndY;
	private float dampTime;
	private Vector3 velocity = Vector3.zero;
	private Transform player;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	Vector2 currentSwipe;
	private bool ligandTouched;
	
	void Awake(){
		// Looked up once by tag; touched colliders are compared against its name.
		player=GameObject.FindGameObjectWithTag("ligand").transform;
	}

	void Start () {
		ligandTouched = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount == 1) {
			Touch touch = Input.GetTouch (0);
			
			if (touch.phase == TouchPhase.Began) {
				ligandTouched=false;
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit2D[] hit = Physics2D.GetRayIntersectionAll(ray, Mathf.Infinity);
				foreach(RaycastHit2D h in hit){
					// Once a hit on the ligand or one of its children is found, later hits in the
					// loop are ignored.
					if (h.collider != null && !ligandTouched) {
						ligandTouched=false;
						if(h.collider.name == player.name){																
							ligandTouched=true;
						}else if(h.collider.transform.parent!=null && h.collider.transform.parent.gameObject.name !=null && h.collider.transform.parent.gameObject.name==player.name){																
							ligandTouched=true;
						}
					}
				}
					
				firstPressPos=new Vector2(touch.position.x, touch.position.y);
			}
			if (touch.phase == TouchPhase.Moved && !ligandTouched) {
				
				secondPressPos=new Vector2(touch.position.x, touch.position.y);
				currentSwipe=secondPressPos-firstPressPos;
				
				if(currentSwipe.magnitude>30)
				{	
					//drag using screen speed
					float timeDifference;
					timeDifference=Time.deltaTime/touch.deltaTime;
					if(float.IsNaN(timeDifference)||float.IsInfinity(timeDifference)){
						timeDifference=1;
					}
					// Moves against the finger so the scene follows it. It uses the same 30-pixel
					// threshold and frame-time scaling as the ligand drag.
					transform.Translate(-touch.deltaPosition.x*timeDifference*0.3f, -touch.deltaPosition.y*timeDifference*0.3f, 0);
					
				}
			}	
		}	


		// Bounds shrink as orthographicSize grows. At size 200 the x range equals minXAndY.x to
		// maxXAndY.x, and at size 400 it halves. The y range uses 400, so at size 200 it is twice
		// the inspector values.
		float clampedX = Mathf.Clamp(transform.position.x, minXAndY.x*200/GetComponent<Camera>().orthographicSize, maxXAndY.x*200/GetComponent<Camera>().orthographicSize);
		float clampedY = Mathf.Clamp (transform.position.y, minXAndY.y*400/GetComponent<Camera>().orthographicSize, maxXAndY.y*400/GetComponent<Camera>().orthographicSize);
		transform.position = new Vector3 (clampedX, clampedY, transform.position.z);
	}
}
