using UnityEngine;

public class AnimationPingPong : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		GetComponent<Animation>().wrapMode = WrapMode.PingPong;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
