/*
 * Grows the bar by 0.05 of its full width per AddOne call while keeping its left edge fixed. At
 * full scale it hides the squirrel and shows and plays the full squirrel. Four seconds later it
 * enables the loading screen and loads the Won scene.
 */
using UnityEngine;
using System.Collections;

public class FoodBar : MonoBehaviour {

	public float totalLenght;
	public GameObject fullSquirrel;
	public GameObject loading;
	public GameObject squirrel;
	private float scaleNow;
	private float lengthNow;
	private float xpositionNow;
	private bool endStarted;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		lengthNow = totalLenght * scaleNow;
		// For example, with totalLenght 100 and scaleNow 0.4, x = 20 - 50 = -30.
		transform.localPosition = new Vector3(lengthNow*0.5f-totalLenght*0.5f, transform.localPosition.y, transform.localPosition.z);

		//win - after loading finished
		if (scaleNow >= 1) {
			// endStarted makes the win sequence start only once while Update keeps seeing scaleNow
			// >= 1.
			if (!endStarted) {
				endStarted=true;
				Renderer[] children = squirrel.GetComponentsInChildren<Renderer> ();
				foreach (Renderer r in children) {
					r.enabled=false;		//make squirrel invisible
				}
				squirrel.GetComponent<BoxCollider2D>().enabled=false;
				fullSquirrel.SetActive(true);
				fullSquirrel.GetComponent<AudioSource>().Play();
				StartCoroutine (Won ());
			}
		}
	}

	IEnumerator Won(){
		yield return new WaitForSeconds(4);
		LoadingScreen loadingScreen= loading.GetComponent<LoadingScreen>();
		loadingScreen.enabled=true;
		Application.LoadLevel ("Won");
	}

	public void AddOne(){
		scaleNow += 0.05f;
		transform.localScale += new Vector3 (0.05f, 0, 0);
	}
}
