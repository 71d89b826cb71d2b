/*
 * Pushes the enemy with a random leftward force for its first two seconds, and destroys it when a
 * new touch's ray hits a collider with the same name.
 */
using UnityEngine;

public class EnemyRight : MonoBehaviour {
	
	private Vector2 force1;
	private float forceTimer = 2;
	
	// Use this for initialization
	void Start () {
		// The x force lies in -600..-401 and y in 0..399, because the int Random.Range excludes
		// its maximum.
		force1 = new Vector2 (Random.Range (-600, -400), Random.Range (0, 400));
	}
	
	// Update is called once per frame
	void Update () {
		checktouch ();

		forceTimer -= Time.deltaTime;
		if(forceTimer>0){
			GetComponent<Rigidbody2D>().AddForce (force1 * Time.deltaTime);
		}
	}
	
	void checktouch(){
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
				if (hit.collider != null && hit.collider.name == GetComponent<Collider2D>().name) {
					Destroy (this.gameObject);																													
				}
				
				
			}
		}
		
	}
}
