/*
 * Plays the component's audio while asleep and drives the animator; Blink wakes it for two
 * seconds, and Awake stops the audio and sets the final awake state.
 */
using UnityEngine;
using System.Collections;

public class EyeBlink : MonoBehaviour {

	public Animator animator;

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().Play();
		animator.SetBool ("awake",false);
		animator.SetBool ("finalAwake",false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Blink(){
		GetComponent<AudioSource>().Stop();
		animator.SetBool ("awake",true);
		StartCoroutine(BackToSleep(2f));
	}
	/// <summary>
	/// Unity also calls a method named Awake on load, before Start, whose resets then follow it.
	/// </summary>
	public void Awake(){
		GetComponent<AudioSource>().Stop();
		animator.SetBool ("finalAwake",true);
	}
	
	IEnumerator BackToSleep(float waitTime){
		yield return new WaitForSeconds(waitTime);
		GetComponent<AudioSource>().Play();
		animator.SetBool ("awake",false);
	}

}
