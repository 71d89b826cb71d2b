/*
 * Finger dragging for a piece turned 180 degrees about z. It waits for a touch to begin on its
 * collider, since touched starts false. Update handles touches first, then destroys the piece past
 * x ±120, y -100 or y 90. Until activated, Update then enables its collider inside x ±120 and y
 * -45 to 90.
 */
using UnityEngine;

public class DragCastlePiecesRotatedNotStart : MonoBehaviour {
	
	private bool touched;
	private bool nowActive;
	public AudioSource colour;
	private float maxX=120f;
	private float minX=-120f;
	private float maxY=90f;
	private float minY=-70f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		checktouch();
		CheckIfReach();
		if(!nowActive){
			CheckIfActivate();
		}
	}
	
	void checktouch(){
		foreach (Touch touch in Input.touches){
			if(touch.phase==TouchPhase.Began){
				Ray touchedPoint = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit2D hit = Physics2D.GetRayIntersection(touchedPoint,Mathf.Infinity);
				if(hit.collider!= null && hit.collider.name==GetComponent<Collider2D>().name){
					touched=true;
					colour.Play();
					transform.eulerAngles = new Vector3(0f,0f,180f);
					GetComponent<Rigidbody2D>().velocity= Vector3.zero;
				}
			}else if(touched && touch.phase==TouchPhase.Moved){
				// Rescales the touch delta to this frame's length. NaN or infinity from a zero
				// touch time falls back to 1.
				float timeDelta= Time.deltaTime/touch.deltaTime;
				if(float.IsNaN(timeDelta) || float.IsInfinity(timeDelta)){
					timeDelta=1;
				}
				// The minus signs cancel the 180 degree local rotation, so the piece moves the
				// same way as the finger.
				transform.Translate(-touch.deltaPosition.x*timeDelta*0.3f,-touch.deltaPosition.y*timeDelta*0.3f,0);
				transform.eulerAngles = new Vector3(0f,0f,180f);
			}else if (touched && (touch.phase==TouchPhase.Ended || touch.phase==TouchPhase.Canceled)){
				touched=false;
			}
			
		}}
	void CheckIfReach(){
		if(transform.position.x>maxX || transform.position.x<minX || transform.position.y<-100f || transform.position.y>maxY){
			Destroy(gameObject);
		}
	}
	void CheckIfActivate(){
		if( transform.position.x<maxX){
			if(transform.position.x>minX){
				if(transform.position.y>-45f){
					if(transform.position.y<maxY){
						nowActive=true;	
						gameObject.GetComponent<Collider2D>().enabled=true;}
				}
			}
		}
	}
}
