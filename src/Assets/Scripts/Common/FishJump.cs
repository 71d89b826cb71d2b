/*
 * Makes the fish jump when a new touch lands on its collider. It starts the jump state, a 3 s
 * coroutine for the splash sound, and a 4 s coroutine that switches to RedFishSwim2Jump and clears
 * spriteTouched, so taps during the jump are ignored.
 */
using UnityEngine;
using System.Collections;

public class FishJump : MonoBehaviour {

	protected Animator animator;
	private bool spriteTouched;
	// Use this for initialization
	void Start () {
		animator=GetComponent<Animator>();
		}
	
	// Update is called once per frame
	void Update () {
		checktouch();
	}

	void	checktouch(){
		foreach (Touch touch  in Input.touches){
			if(touch.phase==TouchPhase.Began){
				Vector3 horitzontalPos=Camera.main.ScreenToWorldPoint(touch.position);
				Vector2 touchPos =new Vector2(horitzontalPos.x,horitzontalPos.y);
				if(GetComponent<Collider2D>()==Physics2D.OverlapPoint(touchPos) && !spriteTouched){
					spriteTouched=true;
					animator.Play("RedFishJump");
					StartCoroutine(Wait());
					StartCoroutine(WaitSplash());
				}
			}
		}
	}
	IEnumerator Wait(){
		yield return new WaitForSeconds(4f);
		animator.Play("RedFishSwim2Jump");
		spriteTouched=false;
	}
	IEnumerator WaitSplash(){
		yield return new WaitForSeconds(3f);
		GetComponent<AudioSource>().Play();
	}
}
