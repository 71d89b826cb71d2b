/*
 * Lets one finger pick up this object and drag it, or tap it to rotate it, and clamps it every
 * frame to x ±400 and y ±200. While it is held its Rigidbody2D is kinematic, so physics does not
 * move it, and releasing it hands it back to physics. Trigger contact with objects tagged "aa"
 * reports a clash, true or false, to the FindInteraction component on the object named
 * Interactions.
 */
using UnityEngine;

public class ligandControl: MonoBehaviour {

	private bool touched;
	private Vector2 maxXAndY = new Vector2 (400, 200);	//limit of movement
	private Vector2 minXAndY = new Vector2 (-400, -200);
	/// <summary>
	/// -100 means no finger holds the object. Only the finger that picked it up can drag or release
	/// it.
	/// </summary>
	private int fingerID = -100;
	private bool dragged;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	Vector2 currentSwipe;
	private Vector3 rotation = new Vector3 (0, 0, 45);
	
	// Use this for initialization
	void Start () {
		touched = false;
		dragged = false;
	}
	
	// Update is called once per frame
	void Update () {

		checktouch ();
		if (touched) {
			if(GetComponent<Rigidbody2D>()!=null){
				GetComponent<Rigidbody2D>().isKinematic = true;
			}
		}

		float clampedX = Mathf.Clamp(transform.position.x, minXAndY.x, maxXAndY.x);
		float clampedY = Mathf.Clamp (transform.position.y, minXAndY.y, maxXAndY.y);
		transform.position = new Vector3 (clampedX, clampedY, transform.position.z);
	}

	/// <summary>
	/// Any ongoing collision also freezes the body, even when it is not held.
	/// </summary>
	void OnCollisionStay2D(){ 
		GetComponent<Rigidbody2D>().isKinematic = true;
	}

	void OnTriggerEnter2D(Collider2D coll){ //clash with interactions site
		if(coll.tag=="aa"){
			FindInteraction script=GameObject.Find("Interactions").GetComponent<FindInteraction>();
			script.LigandClash(true);
			Debug.Log("enter");
		}
	}

	void OnTriggerStay2D(Collider2D coll){ //clash with interactions site
		if(coll.tag=="aa"){
			FindInteraction script=GameObject.Find("Interactions").GetComponent<FindInteraction>();
			script.LigandClash(true);
		}
	}

	void OnTriggerExit2D(Collider2D coll){
		if(coll.tag=="aa"){
			FindInteraction script=GameObject.Find("Interactions").GetComponent<FindInteraction>();
			script.LigandClash(false);
			Debug.Log("exit");
		}
	}

	void checktouch(){
		foreach (Touch touch in Input.touches) {
			Debug.Log (touch.fingerId);

			// The ray checks every collider it passes. A hit counts when the collider's name
			// matches this collider's name, or when its parent has that name.
			if (touch.phase == TouchPhase.Began && !touched) {
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit2D[] hit = Physics2D.GetRayIntersectionAll(ray,Mathf.Infinity);
				foreach(RaycastHit2D h in hit){
					if (h.collider != null ) {
						if(h.collider.name!=null&&GetComponent<Collider2D>()!=null && GetComponent<Collider2D>().name!=null ){
							if (h.collider.name == GetComponent<Collider2D>().name) {
								touched=true;
								fingerID=touch.fingerId;
								Debug.Log("touched");
								firstPressPos=new Vector2(touch.position.x, touch.position.y);
							}else if(h.collider.transform.parent!=null && h.collider.transform.parent.gameObject.name !=null && h.collider.transform.parent.gameObject.name==GetComponent<Collider2D>().name){
								touched=true;
								fingerID=touch.fingerId;
								firstPressPos=new Vector2(touch.position.x, touch.position.y);
							}
							// A hit on any other collider under a new touch switches physics back
							// on for this object.
							if(!touched){
								GetComponent<Rigidbody2D>().isKinematic = false;
							}
						}
					}
				}
			} else if (touched && touch.phase == TouchPhase.Moved) {

				secondPressPos=new Vector2(touch.position.x, touch.position.y);
				currentSwipe=secondPressPos-firstPressPos;

				// Dragging starts only after the finger is more than 30 pixels from where it went
				// down, so short presses stay taps.
				if(currentSwipe.magnitude>30)
				{
					if(touch.fingerId==fingerID){
						//drag using screen speed
						float timeDifference;
						// Scales finger movement by frame time over touch-sample time. For
						// example, a 10 px move with touch.deltaTime 0.033 in a 0.016 s frame
						// gives 10 × 0.48 × 0.3 ≈ 1.5 units. A zero touch.deltaTime gives NaN or
						// infinity, so the ratio falls back to 1.
						timeDifference=Time.deltaTime/touch.deltaTime;
						if(float.IsNaN(timeDifference)||float.IsInfinity(timeDifference)){
							timeDifference=1;
						}
						transform.Translate(touch.deltaPosition.x*timeDifference*0.3f, touch.deltaPosition.y*timeDifference*0.3f, 0);
						dragged=true;
					}
				}

				
			} else if (touched && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId==fingerID) {
				// A release without a drag counts as a tap and turns the object 45° about z. A
				// cancelled touch releases it without turning.
				if(!dragged && touch.phase == TouchPhase.Ended){
					transform.Rotate(rotation);
				}
				touched=false;
				dragged=false;
				fingerID=-100;

				GetComponent<Rigidbody2D>().isKinematic=false;
			}
		}


	}

} 
