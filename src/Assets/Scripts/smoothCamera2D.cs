/*
 * Eases the camera toward centring the object tagged ligand, which is found once in Awake, using
 * SmoothDamp with dampTime; when that object is gone, the camera stops following.
 */
using UnityEngine;

public class smoothCamera2D : MonoBehaviour {

	private Transform player;
	public float dampTime = 0.15f;
	private Vector3 velocity = Vector3.zero;
	
	void Awake(){
		player=GameObject.FindGameObjectWithTag("ligand").transform;
	}
	
	void Update () {
		if(player)
		{
			Vector3 viewportOfPoint = GetComponent<Camera>().WorldToViewportPoint(player.position);
			Vector3 offset =  player.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f,0.5f,viewportOfPoint.z));
			Vector3 destination = transform.position + offset;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}
}
