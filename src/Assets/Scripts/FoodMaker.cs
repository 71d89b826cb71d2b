/*
 * Keeps one nut in play: when no Food-tagged object is left, it waits two seconds and spawns a nut
 * at a random x.
 */
using UnityEngine;
using System.Collections;

public class FoodMaker : MonoBehaviour {

	public GameObject food;
	private Vector3 position;
	private bool createNut;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (GameObject.FindGameObjectsWithTag ("Food").Length == 0 && !createNut) {
			StartCoroutine(CreateNut());
			// The flag stops extra coroutines from starting during the wait, because the Food
			// count stays zero until the nut appears.
			createNut=true;
		}

	
	}

	IEnumerator CreateNut(){
		yield return new WaitForSeconds(2f);
		createNut = false;
		position = new Vector3 (Random.Range (-90f, 90f), 45, 0);
		Instantiate (food, position, food.transform.rotation);
		
	}
}
