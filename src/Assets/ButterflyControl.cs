using UnityEngine;

public class ButterflyControl : MonoBehaviour
{
	
	protected Animator animator;
	private bool spriteTouched;

	// Use this for initialization
	void Start()
	{		
		animator = GetComponent<Animator> ();
		animator.Play ("ButterflyFly");
		animator.SetBool ("touched", false);		
	}
	
	// Update is called once per frame
	void Update ()
	{
		checktouch();		
	}
	
	void checktouch(){
		foreach (Touch touch in Input.touches)
		{
			// Touchped
			if(touch.phase == TouchPhase.Began){
				// Calculate raycast on collider detection
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
				// Matches by collider name, so any collider sharing the name also counts.
				// spriteTouched blocks a new start until StopButterfly clears it.
				if(hit.collider !=null && hit.collider.name == GetComponent<Collider2D>().name && !spriteTouched){	
					
					spriteTouched = true;						
					animator.SetBool ("touched", true);
				}	
			}				
			
		}
	}
	
	// After animation it stops the fly	
	void StopButterfly(){
		// Clearing the flag lets the next touch start the flight again.
		animator.SetBool ("touched", false);
		spriteTouched = false;
	}
	
	// Sound of fly
	void Flapping(){
		GetComponent<AudioSource>().Play();
	}
}
