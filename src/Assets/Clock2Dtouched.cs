/*
 * A clock removes itself after two seconds unless it is tapped. A tap starts its animation and
 * sound, reports once to DaliSleep2D on "HitCounter", removes its collider and destroys the clock
 * three seconds later.
 */
using UnityEngine;

public class Clock2Dtouched : MonoBehaviour
{
	protected Animator animator;	
	
	private bool touched;
	
	/// <summary>
	/// Counted down each frame; an untouched clock is destroyed once this drops below zero.
	/// </summary>
	private float stayTime = 2.0f;
	
	private GameObject hitCounter;
	
	// Use this for initialization
	void Start()
	{
		
		animator = GetComponent<Animator>();
		animator.SetBool("touched", false);
		hitCounter = GameObject.Find("HitCounter");
	}
	
	// Update is called once per frame
	void Update()
	{
		stayTime =stayTime - Time.deltaTime;	
		checktouch();
		if(!touched && stayTime<0.0f){
			Destroy(gameObject);
		}
	}
	
	void checktouch()
	{
		
		foreach (Touch touch in Input.touches)
		{
			// Touchped
			if(touch.phase == TouchPhase.Began){
				Vector3 mouseCastPosition= Camera.main.ScreenToWorldPoint (touch.position);
				Vector2 mouseClickPos = new Vector2(mouseCastPosition.x, mouseCastPosition.y);
				// Colision with the object
				if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(mouseClickPos) && !touched)
				{
					animator.SetBool("touched", true);
					// Blocks repeat reports and stops the expiry check in Update from destroying
					// the clock early.
					touched = true;
					DaliSleep2D hitHandler = hitCounter.GetComponent<DaliSleep2D >();
					hitHandler.ClockTouched();
					GetComponent<AudioSource>().Play();
					Destroy(GetComponent<Collider2D>());
					Destroy(gameObject, 3);
					
				}
			}				
			
		}
	}
}
