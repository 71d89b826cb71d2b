/*
 * Moves a 2D note toward random points until a finger grabs it, then lets the finger drag it. If
 * the note is inside a fixed area while still held, it adds one to the DragNotesGame counter and
 * destroys itself. Update handles touches and the scoring check, and FixedUpdate steers the note
 * only while it is not held. The touched flag switches between the two.
 */
using UnityEngine;

public class JumpingNotes : MonoBehaviour {

	
	private bool touched;
	/// <summary>
	/// Found by name once in Start. Update fetches DragNotesGame from it every frame, so an object
	/// with that name must exist.
	/// </summary>
	private GameObject dragCounter;
	private Vector3 randomDirection;
	private float randomX;
	private float randomY;
	private float dist;
	private Vector3 relativeDirection;
	private float maxX;
	/// <summary>
	/// maxX is never assigned, so it stays 0 and target x falls between -100 and 0. Target y falls
	/// between -69 and 69.
	/// </summary>
	private float minX = -100;
	private float maxY = 69;
	private float minY = -69;
	
	
	void Start () {
		dragCounter = GameObject.Find("DragNotesGame");
	}
	
	// Update is called once per frame
	void Update () {
		DragNotesGame dragNotes = dragCounter.GetComponent<DragNotesGame>();
		checktouch();
		
		if(touched){
			CheckIfReachDancer(dragNotes);
		}
	}
	
	void FixedUpdate(){
		
		if(!touched){
			NoteMove();		
		}
	}
	
	void checktouch(){
		foreach (Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Began){
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				
    			RaycastHit2D hit = Physics2D.GetRayIntersection(ray,Mathf.Infinity);
				if(hit.collider != null){
					
					// Matches by name, so any collider that shares this name also counts as
					// touching this note.
					if( hit.collider.name == GetComponent<Collider2D>().name ){
						touched = true;
						transform.eulerAngles = Vector3.zero;
						GetComponent<Rigidbody2D>().velocity = Vector3.zero;
					}
				}
			}
			else if( touched && touch.phase == TouchPhase.Moved){
				
				//deltaTime represents the rate of change of virtual time, which is frame time location:http://docs.unity3d.com/ScriptReference/Time.html
				//deltaPosition delta smoothing nested divide by zero
				float smoothing = Time.deltaTime/touch.deltaTime;
				//convert infinity and NaN values to 1, on the first frame the deltaTime is 0 and it can generate an error
				if (float.IsNaN(smoothing) || float.IsInfinity(smoothing)){ 
					smoothing = 1; 
				}
				
				transform.Translate(touch.deltaPosition.x*smoothing*0.3f, touch.deltaPosition.y*smoothing*0.3f, 0);
				transform.eulerAngles = Vector3.zero;
			}
			
			else if (touched && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)){
				// Any touch that ends or is cancelled releases the note, not only the one that
				// grabbed it.
				touched = false;
			}
			
		}
	}
	
	void CheckIfReachDancer(DragNotesGame draggedNotes){
		// Scores while held strictly inside x 20..70 and y -25..60. For example, (45, 10) scores
		// and (15, 10) does not.
		if(transform.position.x > 20){
			if(transform.position.x < 70){
				if(transform.position.y < 60){
					if(transform.position.y > -25){
						
						draggedNotes.AddNumber();
						Destroy (gameObject);
						
					}
				}
			}
		}
	}
	
	void NoteMove(){
		dist = Vector3.Distance(randomDirection, transform.position);
		// randomDirection starts as the zero vector, so the note first heads for the origin. Once
		// it is within 10 units of its target, a new target is drawn.
		if (dist < 10)
		{
			randomDirection = UpdateRandom();
		}

		relativeDirection = (randomDirection - transform.position).normalized;
		// Speed is a constant 15 units per second toward the target, and the velocity is rewritten
		// every physics step.
		GetComponent<Rigidbody2D>().velocity = relativeDirection * 15f ;
	}
	
	Vector3 UpdateRandom(){
		randomX = Random.Range(minX, maxX);
		randomY = Random.Range(minY, maxY);
		randomDirection = new Vector3(randomX, randomY, 1f);
		return randomDirection;
	}
}
