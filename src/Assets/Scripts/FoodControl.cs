using UnityEngine;

public class FoodControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D collision){

		if (collision.gameObject.tag == "Squirrel"){
			Destroy (this.gameObject);	//remove nut
		}
	}
}
