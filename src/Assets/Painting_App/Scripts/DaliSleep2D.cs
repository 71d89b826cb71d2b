using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class DaliSleep2D : MonoBehaviour 
{
	public GameObject clock1;																//First clock game object
	public GameObject clock2;																//Second clock game object
	public GameObject clock3;																//Third clock game object
	private Vector2 randomPosition;															//Not used 3D, but shows that mixing X and Z is possible
	private GameObject clockInstance;														//Clock instance
	private bool startEnd;																	//If true, means the end of the game code gets activated
	private GameObject daliSleep;															//Refence to DaliSleep gameobject
	public GameObject stars;																//Stars gameobject
	protected Animator animatorStars;														//Stars animatorc
	public GameObject loading;
	private int numberClockHit = -1;														//Clocks hits counter
	private string[] paintArray = new string[12]; 	 										//Available paintings to show
	private float maxX = 90;		 														//Max X bounary 2D
	private float minX = -90;																//Min X boundary 2D
	private float maxY = 45;																//Max Y bounary 2D
	private float minY = -45;																//Min Y bounary 2D				
	private GameObject[] clocksArray = new GameObject[3];									//Clock array containing three references to three different clocks
	private float pauseTime = 1f;															//Pause time used to create pause time between each created clock in time
	
	// Use this for initialization
	void Start()
	{	
		daliSleep = GameObject.Find ("DaliSleep");											//Referenc DaliSleep gameobject
		EyeBlink eyeBlink = daliSleep.GetComponent <EyeBlink>();							//Set reference for script EyeBlink
		eyeBlink.enabled = true;															//Activate eyeblink

		animatorStars = stars.GetComponent <Animator>();									//Set reference of animator for stars

	}

	// Update is called once per frame
	void Update () 
	{


		pauseTime -= Time.deltaTime;														//Count down in pause time for a pause in between each clock created

		if(numberClockHit < 11 && pauseTime < 0)											//If number of tapped clock is less than 11, and pause time is less than 0
		{
			createClock ();																	//Create a clock
			pauseTime = 5f;																	//Reset pause time
		}


		if (numberClockHit == 11 && startEnd == false)										//Number of clock(numbers) is 11, and startEnd is false, meaning it can only happen once
		{
			startEnd = true;																//Set startEnd to true, meaning it has started the finishing game code
			stars.SetActive (true);															//Activate stars gameobject
			stars.GetComponent<AudioSource>().Play ();										//Play sound
			animatorStars.Play ("stars");													//Play animation
			StartCoroutine(EndScene(6.0f));													//Start coroutine with the wait to load new scene, waiting for six seconds
		}
	}
	
	void createClock() 																		//Code to create a clock
	{
		GameObject[] clockArray = new GameObject[]{clock1, clock2, clock3};					//Fill 3D clock gameObject array

		int numberClock = Random.Range (0,3);												//Choose one of three random values
		Debug.Log (numberClock);															//Test if random is good

		float x = Random.Range( maxX, minX );												//Choose random X position on 2D plane
		while (x > -33 && x < 45)															//While random position x is in the range of the god, and the woman, position random x new, so it will not overlap
		{
			x = Random.Range (maxX, minX);													//Random X range
		}
		float y = Random.Range( maxY, minY );												//Choose random Y position 2D pllane, no possibility of overlap


		randomPosition =  new Vector2(x, y);												//Creat a position for the clock
		clockInstance = Instantiate(clockArray[numberClock], randomPosition, clockArray[numberClock].transform.rotation) as GameObject; //Create clock
	}

	IEnumerator EndScene (float waitTime)													//Wait time for loading new scene
	{
		GetComponent<AudioSource>().Play ();												//Play sound

		yield return new WaitForSeconds (waitTime);											//Wait for seconds then continue

		LoadingScreen loadingScreen = loading.GetComponent <LoadingScreen>();				//Set reference
		loadingScreen.enabled = true;														//Enable loading screen

		SceneManager.LoadScene("DaliPaintingMenu");										//Load scene animated Dali menu
	}

	public void ClockTouched ()																//Code for what will happen when you touch the clock
	{
		string[] fadeArray = new string[] {"frame1", "frame2", "frame3", "frame4", "frame5", "frame6",								//An array conatining 12 strings for 12 paintings
			"frame7", "frame8", "frame9", "frame10", "frame11", "frame12"};

		numberClockHit += 1;																//Clocks hit counter + 1

		EyeBlink blinkScript = daliSleep.GetComponent <EyeBlink>();							//Reference to the eyeblink script

		if (numberClockHit < 11)															//If numberClockHit is smaller than 11, the part animation will happen
		{
			Destroy (GameObject.Find (fadeArray[numberClockHit]));							//Destroy one of the animated painting children
			blinkScript.Blink();															//Part animation for blinking
		}
		else if(numberClockHit == 11)														//If the clock is touched for the 12 time (11+1) animation will awake
		{
			blinkScript.Awake();															//Awake animation
		}
	}
}
