/*
 * Makes a fish sprite react to a tap. A touch that begins over its collider disables its own
 * Animator and enables the separate jump Animator. It plays its AudioSource 3 seconds later and
 * swaps the animators back after 4 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RedFishSwim : MonoBehaviour {

	protected Animator animator;
	public Animator animatorJump;

	/// <summary>
	/// Set on a tap and cleared only by Wait, so taps during the 4-second jump are ignored.
	/// </summary>
	private bool spriteTouched = false; 

	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
		checktouch();

	}

	void checktouch(){
		foreach(Touch currentTouch in Input.touches){
			if(currentTouch.phase == TouchPhase.Began){
				Vector2 p = Camera.main.ScreenToWorldPoint(currentTouch.position);
				if(this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(p) && spriteTouched == false){
					
					spriteTouched = true;
					animator.enabled = false;					
					animatorJump.enabled = true;
					StartCoroutine(Wait());
					StartCoroutine(WaitSplash());
				}
			}
		}
		
	}

	IEnumerator Wait() {
        
        yield return new WaitForSeconds(4);   
		animator.enabled = true;	
		animatorJump.enabled = false;	
		spriteTouched = false;

    }

	IEnumerator WaitSplash() {
        
        yield return new WaitForSeconds(3);    
		GetComponent<AudioSource> ().Play();

    }
}
