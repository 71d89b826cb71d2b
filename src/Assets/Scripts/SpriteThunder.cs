/*
 * Shows thunder when a tap is released over this object's collider, as long as no Canceled phase
 * has come since the last Began. It activates every child, plays the AudioSource and sets a
 * 1-second timer. Update counts the timer down and hides all children once it passes zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteThunder : MonoBehaviour {

	private float thunderTime = 0;
	private bool thunder = false;
	/// <summary>
	/// One flag for every touch, so a Began from any finger clears a cancel set by another.
	/// </summary>
	private bool cancelThunder = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		checktouch();


		if(thunderTime>=0) thunderTime -= Time.deltaTime;
		if(thunderTime<0 && thunder){
			thunder = false;
			foreach (Transform thunderChild in transform)
    		{         	
			 	 thunderChild.gameObject.SetActive(false);	
    		}
		}

	}

	void checktouch(){
		foreach(Touch currentTouch in Input.touches){
			if(currentTouch.phase == TouchPhase.Began){
				cancelThunder = false;
			}
			if(currentTouch.phase == TouchPhase.Canceled){
				
				cancelThunder = true;
			}
			if(currentTouch.phase == TouchPhase.Ended && cancelThunder == false){
				Vector2 p = Camera.main.ScreenToWorldPoint(currentTouch.position);
				if(this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(p)){

					foreach (Transform thunderChild in transform)
    				{         	
			 	 		thunderChild.gameObject.SetActive(true);	
    				}

					thunderTime = 1;
					thunder = true;
					GetComponent<AudioSource> ().Play();
				}
			}
		}
		
	}
}
