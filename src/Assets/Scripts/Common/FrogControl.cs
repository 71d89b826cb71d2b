/*
 * Starts the frog idle and sets jump when a new touch hits its collider. Further taps are ignored
 * until StopFrog clears both jump and spriteTouched. Ribit plays the attached sound.
 */
using UnityEngine;

public class FrogControl : MonoBehaviour {

	protected Animator animator;
	private bool spriteTouched;
	// Use this for initialization
	void Start () {
		animator=GetComponent<Animator>();
		animator.Play("FrogNoJump");
		animator.SetBool("jump",false);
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
				// The collider is matched by name, so any same-named 2D collider hit by the ray
				// counts.
				if(hit.collider!= null && hit.collider.name==GetComponent<Collider2D>().name && !spriteTouched){
					spriteTouched=true;
					animator.SetBool("jump",true);
				}
			}
		}
	}
	void StopFrog(){
		animator.SetBool("jump",false);
		spriteTouched=false;
	}
	void Ribit(){
		GetComponent<AudioSource>().Play();
	}
}
