/*
 * Moves a 3D fly between a resting pose and random points after it is tapped. A raycast hit on a
 * collider named fly plays the sound, sets timeToFly and flips flyToClock. Update then calls
 * FlyOut when flyToClock is false or FlyBack when it is true. While timeToFly is off, the fly is
 * pinned at flyStart.
 */
using UnityEngine;

public class FlyAway : MonoBehaviour {

	private bool timeToFly;
	private bool flyToClock=true;
	private Vector3 flyStart = new Vector3(46f,2.5f,15f);
	private float dist;
	private Vector3 randomDirection= new Vector3(46f,2.5f,15f);
	private Vector3 relativeDirection;
	private Vector3 directionClock;
	private float randomX;
	private float randomY;
	private float randomZ;
	private float maxX=59f;
	private float minX=-59f;
	private float maxY=35f;
	private float minY=4f;
	private float minZ=-30f;
	/// <summary>
	/// Left at 0, so random targets have z between -30 and 0.
	/// </summary>
	private float maxZ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		checktouch();
		if(timeToFly){
			if(!flyToClock){
				FlyOut();
			}else if(flyToClock){
				FlyBack();
			}
		}else{
			transform.position=flyStart;
			transform.eulerAngles=new Vector3(0,-30f,0f);
		}

	}
	void checktouch(){
		foreach (Touch touch  in Input.touches){
			if(touch.phase==TouchPhase.Began){	
				RaycastHit hit;
				Ray touchedPoint = Camera.main.ScreenPointToRay (touch.position);
				if (Physics.Raycast (touchedPoint, out hit, Mathf.Infinity)) {
				string touchedName= (hit.collider).name;
				Debug.Log(touchedName);
				if(touchedName=="fly"){ 
					GetComponent<AudioSource>().Play();
					timeToFly=true;
					if(flyToClock){
						flyToClock=false;
					}else if(!flyToClock){
						flyToClock=true;
					}
				} 
			}
		}
		}
	}
	void FlyBack(){
		transform.LookAt(flyStart);
		relativeDirection=(flyStart-transform.position).normalized;
		GetComponent<Rigidbody>().velocity=relativeDirection*13f;
		dist=Vector3.Distance(flyStart,transform.position);
		// The return threshold is 12 units, wider than the outbound 3. Reaching it stops the body,
		// clears timeToFly and snaps the fly back to the resting pose.
		if(dist<12f){
		GetComponent<Rigidbody>().velocity= Vector3.zero;
			timeToFly=false;
			transform.position=flyStart;
			transform.eulerAngles=new Vector3(0,-30f,0f);
		}
	}
	void FlyOut(){
		
		dist=Vector3.Distance(randomDirection,transform.position);
		// randomDirection starts equal to flyStart, so the first outbound frame is within 3 units
		// and picks a random target at once.
		if(dist<3f){
			randomDirection=UpdateRandom(); 
		}
		transform.LookAt(randomDirection);
		relativeDirection=(randomDirection-transform.position).normalized;
		GetComponent<Rigidbody>().velocity= relativeDirection*15f;
		}
	
	Vector3 UpdateRandom(){		
		randomX=Random.Range(minX,maxX);
		randomY=Random.Range(minY,maxY);
		randomZ=Random.Range(minZ,maxZ);
		randomDirection=new Vector3(randomX,randomY,randomZ);
		return randomDirection;
	}
}
