using UnityEngine;

public class CreateNumbers : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void CreateOneNumber (GameObject number)
	{
		GetComponent<AudioSource>().Play ();															//Play sound
		// The copy takes the template's own position and rotation, so the number appears where the
		// template sits.
		Instantiate (number, number.transform.position, number.transform.rotation);		//Create a 3D text number


	}

	void OnlySplash ()										//Used when splash text has no 3Dt text relation
	{
		GetComponent<AudioSource>().Play ();														//Only play sound
	}
}
