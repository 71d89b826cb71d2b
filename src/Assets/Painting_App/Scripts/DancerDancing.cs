using UnityEngine;

public class DancerDancing : MonoBehaviour
{
	protected Animator animator;												//Used for recalling animator
	
	// Use this for initialization
	void Start () 
	{
		animator = GetComponent <Animator>();									//Reference to the animator
		animator.Play ("dancerWait");											//Set animation state to wait 
		animator.SetBool("dancing", false);										//Make sure the animation doesnt start with making dnacer dance
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void StopDancing ()															//To make him stop dance
	{
		animator.SetBool("dancing", false);										//Parameter set to false
	}
	
	void StartDancing ()														//To make him start dance
	{
		animator.SetBool("dancing", true);										//Parameter set to true
	}
}
