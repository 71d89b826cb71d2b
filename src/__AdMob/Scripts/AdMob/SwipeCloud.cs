/*
 * Hides its own game object when a touch that began on its 2D collider drags more than 50 pixels.
 * Each frame, Began touches raycast from the main camera to set touched and store the start point,
 * and Moved touches measure the drag from it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeCloud : MonoBehaviour {	
	private bool touched;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;	
	
	void Start (){
		touched = false;
	}	
	
	void Update(){
	
			checktouch();
	}
	
	void checktouch(){			
		foreach(Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Began){
				Ray screenRay = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit2D touchedCollider = Physics2D.GetRayIntersection(screenRay, Mathf.Infinity);
	    		
				if(touchedCollider.collider != null){
					if(touchedCollider.collider.name == GetComponent<Collider2D>().name){
						touched=true;
						firstPressPos = new Vector2(touch.position.x, touch.position.y);
					}
					else
						touched=false;	
				}			   					
			}else if(touch.phase == TouchPhase.Moved){
				if(touched==true){
					secondPressPos = new Vector2(touch.position.x, touch.position.y);			
					currentSwipe = secondPressPos - firstPressPos;
					// The test is strict: a drag from (100,200) to (130,240) has length exactly 50
					// and does not hide the object.
					if(currentSwipe.magnitude>50){
						this.gameObject.SetActive(false);
					}
				}
			}			
		}
	}
}
