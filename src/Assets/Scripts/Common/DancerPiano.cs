/*
 * Handles taps on this object's 2D collider. Each new touch is ray-cast into the 2D scene, and a
 * hit sets the touched flag on this animator, plays the attached sound and sets dancing on the
 * dancer's animator.
 */
using UnityEngine;

public class DancerPiano : MonoBehaviour {

	protected Animator animator;
	public Animator dancerAnimator;
	
	// Use this for initialization
	void	Start () {
		animator=GetComponent<Animator>();
		animator.SetBool("touched",false);
		}
	
	// Update is called once per frame
	void Update () {
		checktouch();
	}

	void	checktouch(){
		foreach (Touch touch  in Input.touches){
		if(touch.phase==TouchPhase.Began){
			Ray touchedPoint = Camera.main.ScreenPointToRay (touch.position);
			RaycastHit2D hit = Physics2D.GetRayIntersection(touchedPoint,Mathf.Infinity);
			// The match is by collider name, so a same-named collider also triggers it.
			if(hit.collider!= null && hit.collider.name==GetComponent<Collider2D>().name){
				animator.SetBool("touched",true);
				GetComponent<AudioSource>().Play();
				dancerAnimator.SetBool("dancing",true);
			}
		}
	}
	}
	void StopSound(){
		// Clears only touched; dancing stays set.
		animator.SetBool("touched",false);
	}
}
