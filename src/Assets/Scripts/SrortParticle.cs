using UnityEngine;

public class SrortParticle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		   	ParticleSystem ps = GetComponent<ParticleSystem>();
         ps.GetComponent<Renderer>().sortingLayerName = "Default";
		// Sorting order 4 draws the particles over Default-layer renderers with a lower order.
		ps.GetComponent<Renderer>().sortingOrder = 4;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
