using UnityEngine;

public class EveryPlayVideo : MonoBehaviour {

	// Use this for initialization
	void Start () {
				
	}	

	// Update is called once per frame
	void Update () {
	
	}	
}
