/*
 * On a touch beginning over this sprite, plays the Animator state nameAnimationStart and the
 * AudioSource. After animationSeconds, Wait plays nameAnimationStop. spriteTouched ignores further
 * taps until then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteTouchedMovePlay : MonoBehaviour {

	protected Animator animator;
	private bool spriteTouched = false;
	public string nameAnimationStart;
	public string nameAnimationStop;
	public float animationSeconds;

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
				// The tap counts only when the collider that Physics2D.OverlapPoint returns at the
				// touch point is this object's own, so another collider reported there blocks it.
				if(this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(p) && spriteTouched == false){
					
					spriteTouched = true;
					animator.Play(nameAnimationStart);
					GetComponent<AudioSource> ().Play();
					StartCoroutine (Wait());
				}
			}
		}
		
	}

	IEnumerator Wait() {
        
        yield return new WaitForSeconds(animationSeconds);    
		
			animator.Play(nameAnimationStop);
			spriteTouched = false;

    }
}
