/*
 * A touch beginning over this object's collider plays both assigned AudioSources together. There
 * is no lock, so each new tap restarts them.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteTouchedPlay2 : MonoBehaviour {

	public AudioSource a1;
	public AudioSource a2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		checktouch();
	}

	void checktouch(){
		foreach(Touch currentTouch in Input.touches){
			if(currentTouch.phase == TouchPhase.Began){
				Vector2 p = Camera.main.ScreenToWorldPoint(currentTouch.position);
				if(this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(p)){
					
			
					a1.Play();
					a2.Play();
				}
			}
		}
		
	}
}
