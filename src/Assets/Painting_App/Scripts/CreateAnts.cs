using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class CreateAnts : MonoBehaviour 
{
	public GameObject antPrefab;							//Sets the ant game object
	/// <summary>
	/// Ants spawn at y 20 so they start above the ground.
	/// </summary>
	private Vector3 antStart = new Vector3 (60,20,20);		//Sets first ant position
	private int killedAnts;									//Counter for killed ants
	private int totalAnts;									//Counter for total number of created ants
	private Vector3 antRandom;								//Used to create random ants
	private Vector3 positionAnt;							//Sets position ant
	private int rx;											//Random x position created ant
	private int rz;											//Random z position created ant
	private int randomCreate;								//Random int for creating ants
	private bool playOnce = true;							//Used to play sound clip once
	public GameObject bigLight;								//Sets big light object

	public GameObject  particlePrefab;						//Sets flare particle system object
	private GameObject particleInstance;					//Used to instantiate flare particle system
	private bool particlePresent;							//Used to check if there is a particle present in scene
	private float particleStarTime;							//Used for timing of flare in between each ant kill

	public AudioClip hitAnt;								//Sets sound clip hit ant
	public AudioClip VeryGood;								//Sets sound clip very good
	public AudioClip clap;									//Sets sound clip clap

	private bool end;										//Used for coroutine end scene, starting at end of game
	public GameObject stars;								//Sets stars game object
	protected Animator animatorStars;						//Sets animator for stars


	// Use this for initialization
	void Start () 
	{
		createAnts (antStart); 						//Create first ant
		totalAnts++;								//Update number of total created ants

		GetComponent <AudioSource>().clip = hitAnt;			//Set sound to hit ant

	
		// The stars object must have an Animator; EndScene plays its "stars" state.
		animatorStars = stars.GetComponent <Animator>();		//Set animator for stars animations
	}

	
	// Update is called once per frame
	void Update () 
	{
		checktouch ();												//Check for mouse button/touch input

		// Range(0,20) on ints yields 0 to 19, so any one frame has a 1 in 20 chance of spawning.
		randomCreate = Random.Range(0,20);							//Create random number to set random cance to create ants

		// A spawn needs more than 2 * totalAnts seconds since level load, e.g. at totalAnts 4 it
		// waits past 8 seconds. Each spawn adds two ants, so totalAnts steps by 2.
		if (totalAnts < 21 && Time.timeSinceLevelLoad / 2 > totalAnts && randomCreate == 1) //If total ants is under 21, a random number is 1 and time is more than number of ants multiplied by 2 seconds
		{
			createAnts(antStart);									//Create new ant on starting position

			// Integer Range excludes the max, so x is -55 to 29 and z is -20 to 29.
			rx = Random.Range(-55, 30);								//Random x
			rz = Random.Range (-20,30);								//Random z
			antRandom = new Vector3(rx,20,rz);						//Set random ant poisition to random x and z range

			createAnts(antRandom);									//Create new ant on random position
		}

		// Winning takes 21 kills. This block runs every frame after that, so work inside must be
		// guarded.
		if(killedAnts > 20)												//If the number of killed ants is more than 20
		{
			if(playOnce)												//If this bool has not yet played once
			{
				playOnce = false;										//Set bool to false so it doest play again

				GetComponent<AudioSource>().clip = VeryGood;				//Play audio clip Very Good
				GetComponent <AudioSource>().Play();
			}

			// At 0.2 per second, a light starting at 1.0 reaches the 0.1 end threshold after 4.5
			// seconds.
			bigLight.GetComponent<Light>().intensity -= 0.2f * Time.deltaTime;	//Start scene fade by decreasing the spot light intensity with stars gameobject


			// After the win, particlePresent stays true because the reset below needs killedAnts
			// under 21, so these flares are made once.
			if(!particlePresent)																			//If flare instance is not present in scene
			{
				particleInstance = Instantiate(particlePrefab, particlePrefab.transform.position, particlePrefab.transform.rotation) as GameObject;	//Instantiate flare particle
				particleInstance = Instantiate(particlePrefab, particlePrefab.transform.position, particlePrefab.transform.rotation) as GameObject;	//Instantiate another flare for a more intense effect


				particlePresent = true;																	//Particle flare instance present is true
			}
		}

		// The end flag stops EndScene from starting again, since the intensity keeps falling below
		// 0.1.
		if(bigLight.GetComponent<Light>().intensity <= 0.1f && end == false)				//If spot light intensity is 0.1, and end is false, which is starts as false
		{
			end = true;																			//End scene start by setting end bool to true
			particleInstance = Instantiate(particlePrefab, particlePrefab.transform.position, particlePrefab.transform.rotation) as GameObject;		//Create one more flare so we can see the flare in the starting time of end screen
			StartCoroutine (EndScene ());														//Start coroutine to end scene
		}

		// particleStarTime is set 2 seconds after a kill, so a flare lasts until 5 seconds after
		// that.
		if (Time.time - particleStarTime >= 5 && killedAnts < 21 )								//If time from last killed ant created flare to now is more than 5 seconds, and game is not won yet (20 or less ants killed)
		{
			Destroy(particleInstance);														//Destoy flare
			particlePresent = false;														//Park is present set to false
		}
	}

	void checktouch() 																	//Check for mouse button click
	{ 
		foreach (Touch touch in Input.touches) 
		{
			if (touch.phase == TouchPhase.Began)										//If there is a touch began phase (Press down with mouse or press down with finger (tap))
			{
				KillAnts(touch);													//Check if an ant was touched and kill it
			}
		}
	}

	void KillAnts(Touch finger)															//Method to check if you touched an ant and kill it
	{	
		RaycastHit hit;																	//Used for searching the collider
		Ray ray = Camera.main.ScreenPointToRay(finger.position);						//Make ray from the tap position
		if (Physics.Raycast (ray, out hit, Mathf.Infinity )) 							//Cast a ray towards the infinity
		{
			string touchedName = hit.collider.name;												//Set touchedName to the name string of the hitten object


			// Instantiate appends "(Clone)" to the prefab name, so this only matches spawned
			// copies of a prefab named "ant".
			if(touchedName == "ant(Clone)")														//If it's an ant, play the killing sound, do animation, number of killed ant +1
			{
				GetComponent<AudioSource>().Play();
				AntExplosion (hit);
				killedAnts += 1;
				Debug.Log (killedAnts);													//Write ant count to Unity console for testing
			}
		} 
	}

	void createAnts(Vector3 positionAnt)												//Method to create ants
	{
		Instantiate (antPrefab, positionAnt, Quaternion.identity );		//Create ant
		totalAnts++;																		//Count total ants created
	}

	void AntExplosion(RaycastHit hit)													//Method to create kill effect on ants
	{
		// The ant must have a Rigidbody, or hit.rigidbody is null. A radius of 0 with the centre
		// at the ant itself pushes it with an upward bias of 500.
		hit.rigidbody.AddExplosionForce (1500.0f, hit.transform.position, 0.0f, 500.0f);	//Push hitten ant
		GameObject curHitObject = hit.transform.gameObject;								//Reference to the hitten object

		Destroy (curHitObject.GetComponent( "AntMove"));								//Because prefab ants have ant move script attached, but we don't want ants to move during the fall to the ground
		StartCoroutine(WaitAndKill(2.0f, curHitObject));								//Wait for 2 seconds for making ant fall animation
		// With the collider gone, later rays pass through, so one ant is counted only once.
		Destroy (curHitObject.GetComponent <Collider>() );								//Prevent double touches while make ant do kill animation
	}

	IEnumerator WaitAndKill(float waitTime, GameObject hittedAnt) 						//Code for waiting and the kill animation
	{
		yield return new WaitForSeconds(waitTime);										//Wait here the seconds (2.0f)
		// Removing the Rigidbody after the fall keeps the body resting where it landed.
		Destroy (hittedAnt.GetComponent <Rigidbody>());									//Transfrom ant to the dead ant by removing it's rigid body, to eave it on the ground
		hittedAnt.AddComponent<KilledAnt>();											//Add the script to make it slowly shrink
		particleStarTime = Time.time;													//Reset particle start time

		if(!particlePresent)															//If particle has not been created yet, do it
		{
			particleInstance = Instantiate(particlePrefab, particlePrefab.transform.position, particlePrefab.transform.rotation) as GameObject;
			particlePresent = true;
		}
	}

	IEnumerator EndScene ()																	//Code to end scene with light decreasing to 0
	{
		stars.SetActive (true);															//Enable stars gameobject
		animatorStars.Play ("stars");													//Play animation
		GetComponent<AudioSource>().clip = clap;											//Set sound to claping
		GetComponent<AudioSource>().loop = true;											//Set sound to loop
		GetComponent<AudioSource>().Play ();												//Play sound


		yield return new WaitForSeconds (6);											//Wait 6 seconds

		// LoadingScreen must sit on this same GameObject, or this reference is null.
		LoadingScreen loadingScreen = GetComponent <LoadingScreen>();					//Set reference to loadingscreen script
		loadingScreen.enabled = true;													//Enable it to display while loading new scene

		// The scene is loaded by name, so it must be in the build's scene list.
		SceneManager.LoadScene("DaliPaintingMenu");								//Load main scene
	}
}
