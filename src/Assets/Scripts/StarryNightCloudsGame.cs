/*
 * Runs a storm game. The bottom-centre game button appears 5 seconds after load; pressing it shows
 * starsStart for 3 seconds and then sets gameStarted. From then on, a storm activates every child
 * of blackClouds once none has been active for the wait time, up to 3 storms. After the third
 * storm clears, the stars animate and play sound. Six seconds later, the LoadingScreen on loading
 * is enabled and MainMenu loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarryNightCloudsGame : MonoBehaviour {

	private bool stormy = false ;
	public GameObject blackClouds;
	public GameObject stars;
	public GameObject starsStart;
	public GameObject loading;

	/// <summary>
	/// Reset to 5 every frame while stormy and counted down while calm, so each storm starts 5
	/// seconds after the previous one clears. Starting at 0, the first storm follows almost at once
	/// after gameStarted.
	/// </summary>
	private float waitTime = 0;

	private int stormNumber = 0;

	private bool playOnce = false;

	protected Animator animator;
	protected Animator animatorStars;
	private float movingTime = 0;

	public AudioSource a1;
	public AudioSource a2;
	public AudioSource thunder;

	public Texture2D gameButton;

	public GUISkin customSkin;

	private bool startGame = false;
	private bool gameStarted = false;


	// Use this for initialization
	void Start () {
		animator = blackClouds.GetComponent<Animator>();
		animatorStars = stars.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

		if(startGame && !gameStarted){
			
			starsStart.SetActive(true);	
			
			thunder.Play();

			StartCoroutine(Hide());

			startGame = false;
		}

		checkIfStormy();

		checktouch();

		 checkGameFinished();

		 movingTime += Time.deltaTime;
		// Once a storm has run 4 seconds, moves the cloud Animator on via the transition
		// parameter. stormStarts sets it back to 0.
		if(stormy && movingTime >= 4){  animator.SetInteger("transition", 1); }

		if(waitTime < 0 && stormNumber<3 && gameStarted){ stormStarts(); }
		 
	}


	IEnumerator Hide() {

        yield return new WaitForSeconds(3);  
			starsStart.SetActive(false);
			gameStarted = true;
    }
 

	 void checkGameFinished(){
		 if(stormNumber >=3 && stormy==false && playOnce==false){

			 a1.Stop();
			
			 loading.GetComponent<AudioSource>().Play();

			playOnce= true;
			 stars.SetActive(true);


			 animatorStars.Play("stars");
			 stars.GetComponent<AudioSource>().Play();
			
			 
			
			  StartCoroutine(WaitEndOfGame(6));
			

		 }
	 }

	   IEnumerator WaitEndOfGame(float waitTime) {
        
        yield return new WaitForSeconds(waitTime);   
		
		LoadingScreen loadingScreen = loading.GetComponent<LoadingScreen>();
			loadingScreen.enabled = true;
			Application.LoadLevel("MainMenu");
    }

	 void checkIfStormy(){

			 bool notStormy = true;
			 foreach (Transform cloudChild in blackClouds.transform)
			 {
				 // One active child is enough to count as stormy. Only when all are inactive does
				 // the storm end and a1 stop.
				 if(cloudChild.gameObject.active)
				 {
					 stormy = true;
					 notStormy = false;
					 break;
				 }

				
				 
			 }
			if(notStormy){
				stormy = false;
				a1.Stop();
			}
			if(stormy==false){ waitTime-=Time.deltaTime; animator.Play("blackCloudsFar");}
			else
			{
				waitTime = 5;

			}

		 
	 }

	void checktouch(){
		foreach(Touch currentTouch in Input.touches){
			if(currentTouch.phase == TouchPhase.Ended){
				Vector2 p = Camera.main.ScreenToWorldPoint(currentTouch.position);
				if(this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(p) && stormy == false && stormNumber<5){
					
					thunder.Play();
				
				}
			}
		}
		
	}

	void stormStarts(){
		
		foreach (Transform cloudChild in blackClouds.transform)
    	{         	
			 cloudChild.gameObject.SetActive(true);	
    	}
		stormNumber++;
		a1.Play();
		a2.Play();

		animator.SetInteger("transition", 0);

		animator.Play("blackCloudsComing");
			movingTime = 0;
		
		stormy = true;
	}

	void OnGUI(){
		GUI.skin = customSkin;

		if(Time.timeSinceLevelLoad > 5){
			if(GUI.Button(new Rect(Screen.width*0.5f - Screen.height*0.06f, Screen.height*0.86f, Screen.height*0.13f,Screen.height*0.13f),gameButton)) {
				startGame = true;
			}
		}
    }
}
