/*
 * Moves a 3D number around a floor area until it is touched, then lets the finger drag it flat at
 * height 2. If it is the number DragNumbers currently asks for and it is over the clock area while
 * held, it is counted and destroyed. Update polls touches, asks the DragNumbers object on
 * DragCounter for the wanted name, and marks the wanted number with a particle effect. FixedUpdate
 * either keeps the number wandering or pins it while held. touchMe means grabbed, readyToDrag
 * means grabbed while wanted, and both clear when any touch ends.
 */
using UnityEngine;
	
public class JumpingNumbers : MonoBehaviour{
	
	private Vector2 touchDeltaPosition;
	
	private bool touchMe;
	private GameObject dragCounter;
	private string nameNumberToDrag;
	private bool readyToDrag;
	
	public GameObject particlePrefab;
	private GameObject particleInstance;
	/// <summary>
	/// Set once and never cleared, so each number gets at most one particle effect.
	/// </summary>
	private bool particlePresent;
	
	private Vector3 randomDirection;
	private float randomX;
	private float randomY;
	private float randomZ;
	private float dist;
	private Vector3 relativeDirection;
	private float maxX = 65f;
	private float minX = -55f;
	private float maxZ = 44f;
	private float minZ = -40f;
	
	void Start () {
		dragCounter = GameObject.Find("DragCounter");
		// Picks the first wander target at once, so movement starts toward a point inside the
		// area.
		randomDirection = UpdateRandom();
	}
	
	void Update () {
		// checktouch runs before nameNumberToDrag is refreshed, so this frame's touches are
		// compared with last frame's name, which is null on the first frame.
		checktouch();
		DragNumbers dragNumbers = dragCounter.GetComponent<DragNumbers>();
		nameNumberToDrag = dragNumbers.ProvideNumberToDrag();
		
		if(gameObject.name == nameNumberToDrag && !particlePresent){
			particlePresent = true;
			Vector3 position = GetComponent<Renderer>().bounds.center;
			// Parented to the number, so the effect follows it while it wanders or is dragged.
			particleInstance = Instantiate(particlePrefab, position, transform.rotation) as GameObject;
			particleInstance.transform.parent = gameObject.transform;

		}
		
		// Scoring needs all three conditions: the number is held, it was grabbed while wanted, and
		// it is still the wanted name now.
		if(touchMe && readyToDrag && GetComponent<Collider>().name == nameNumberToDrag){
			CheckIfClock(dragNumbers);
		}
	}
	
	void FixedUpdate(){
		
		if(!touchMe){
			NumberExplosion();
		}
		
		else if(touchMe){
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			// Held numbers are re-pinned every physics step so that physics cannot tilt, push or
			// lift them.
			transform.eulerAngles = new Vector3(270,0,0);
			//positioning y in 2 so it doesnt pass over the Clock hands
			transform.position = new Vector3(transform.position.x, 2f, transform.position.z);
		}
	}
	
	void checktouch(){
		foreach (Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Began){
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				if(Physics.Raycast(ray,out hit,Mathf.Infinity))
				{
					string name = hit.collider.name;
					if(name == GetComponent<Collider>().name){
						touchMe = true;
						//positioning y in 2 so it doesnt pass over the Clock hands
						transform.position = new Vector3(transform.position.x, 2f, transform.position.z);
						transform.eulerAngles = new Vector3(270,0,0);
						GetComponent<Rigidbody>().velocity = Vector3.zero;
					}
					// Only a touch that began on the wanted number arms it for scoring and plays
					// its sound. Other numbers can still be dragged but never score.
					if(name == nameNumberToDrag && GetComponent<Collider>().name == nameNumberToDrag){
						readyToDrag = true;
						GetComponent<AudioSource>().Play();
					}
				}
			}
			else if( touchMe && touch.phase == TouchPhase.Moved){
				touchDeltaPosition = touch.deltaPosition;
				transform.eulerAngles = new Vector3(270,0,0);
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				
				//deltaTime represents the rate of change of virtual time, which is frame time location:http://docs.unity3d.com/ScriptReference/Time.html
				//deltaPosition delta smoothing nested divide by zero
				float smoothing = Time.deltaTime/touch.deltaTime;
				//convert infinity and NaN values to 1, on the first frame the deltaTime is 0 and it can generate an error
				if (float.IsNaN(smoothing) || float.IsInfinity(smoothing)){ 
					smoothing = 1; 
				}
				
				// Translate uses local axes, so the fixed 270° x rotation maps the screen drag
				// onto the horizontal plane. The x movement is negated, and both axes are scaled
				// by 0.2.
				transform.Translate(-touchDeltaPosition.x*smoothing*0.2f, touchDeltaPosition.y*smoothing*0.2f, 0);
				transform.eulerAngles = new Vector3(270,0,0);
			}
			else if (touchMe && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)){
				touchMe = false;
				readyToDrag = false;
			}
		}
	}
	
	void CheckIfClock(DragNumbers dragNumbers){
		if(transform.position.z > -20){
			if(transform.position.z < -8){
				if(transform.position.x > 6){
					if(transform.position.x < 22){
						// The clock area is z -20..-8 and x 6..22. Destroy takes effect at the end
						// of the frame, so AddNumber still runs after it.
						Destroy (gameObject);
						dragNumbers.AddNumber();
					}
				}
			}
		}
	}
	
	void NumberExplosion(){
		dist = Vector3.Distance(randomDirection, transform.position);
		if (dist < 10f)
		{
			randomDirection = UpdateRandom();
		}

		relativeDirection = (randomDirection - transform.position).normalized;
		// Targets sit at y 5, with x in -55..65 and z in -40..44. The number moves at 5 units per
		// second.
		GetComponent<Rigidbody>().velocity = relativeDirection * 5f ;
	}
	
	Vector3 UpdateRandom(){
		randomX = Random.Range(minX, maxX);
		randomZ = Random.Range(minZ, maxZ);
		randomDirection = new Vector3(randomX, 5f, randomZ);
		return randomDirection;
	}
}
