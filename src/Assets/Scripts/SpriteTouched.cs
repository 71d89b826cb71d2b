/*
 * Sets the Animator bool "touched" and plays the sound when a touch begins over this sprite. It
 * clears the bool again after animationDuration seconds, counted down in stayTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteTouched : MonoBehaviour {

	protected Animator animator;
	private bool touched = false;
	public float animationDuration = 4;
	private float stayTime = -1;

	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator>();

		animator.SetBool("touched", false);

	}
	
	// Update is called once per frame
	void Update () {
	
		// This reset fires one frame after stayTime drops below zero, because the countdown runs
		// after it.
		if(touched && stayTime < 0){ touched = false; animator.SetBool("touched", false); }

		if(stayTime >= 0) stayTime -= Time.deltaTime;

		checktouch();
	}

	void checktouch(){
		foreach(Touch currentTouch in Input.touches){
			if(currentTouch.phase == TouchPhase.Began){
				Vector2 p = Camera.main.ScreenToWorldPoint(currentTouch.position);
				if(gameObject.GetComponent<Collider2D>() == Physics2D.OverlapPoint(p) && touched==false){
					
					
					animator.SetBool("touched", true);
					touched = true;
					stayTime = animationDuration;
					GetComponent<AudioSource> ().Play();
				}
			}
		}
		
	}
}
