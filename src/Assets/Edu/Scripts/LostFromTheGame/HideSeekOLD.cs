/*
 * Runs a five-round hide-and-seek game. The fish, butterfly and frog appear over the first twenty
 * seconds, then vanish into three of nine named places, and tapping a place that hides one reveals
 * it. Update counts down waitingTime, handles taps while hidden is true, starts a round when the
 * countdown lands in its window, and checks whether every animal is found. hideSeek counts the
 * rounds, and clearing the fifth round shows stars and loads the main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HideSeekOLD : MonoBehaviour {
	
	public GameObject frog;
	public GameObject butterfly;
	public GameObject fish;
	public GameObject stars;
	public GameObject loading;
	private GameObject cameraGeneral;
	
	private int hideSeek;
	private bool hidden;
	private bool startEnd;
	
	public GameObject frogPrefab;
	public GameObject fishPrefab;
	public GameObject butterflyPrefab;
	
	private string frogHiding;
	private string butterflyHiding;
	private string fishHiding;
	
	private List<string> hidingPlaces = new List<string>();
	
	/// <summary>
	/// -10 means idle. A round starts only once the countdown lies between -5 and 0, and starting a
	/// round resets it to -10.
	/// </summary>
	private float waitingTime = -10f;
	
	void Start () {
		hidingPlaces.Add("Z1");
		hidingPlaces.Add("Z2");
		hidingPlaces.Add("Z3");
		hidingPlaces.Add("Z4");
		hidingPlaces.Add("Z5");
		hidingPlaces.Add("Z6");
		hidingPlaces.Add("Z7");
		hidingPlaces.Add("Z8");
		hidingPlaces.Add("Z9");
		
		cameraGeneral = GameObject.Find ("Main Camera");
	}
	
	void Update () {
		CheckActive();
		
		waitingTime -= Time.deltaTime;
		
		if(hidden){
			HideSeekGame();
		}
		CheckIfStartHideSeek();
		PrepareNewHideSeek();
	}
	
	
	void CheckActive(){
		if(Time.timeSinceLevelLoad>10 && !fish.activeSelf && hideSeek == 0){ 
			fish.SetActive(true); 
		}
		if(Time.timeSinceLevelLoad>15 && !butterfly.activeSelf && hideSeek == 0){ 
			butterfly.SetActive(true); 
		}
		if(Time.timeSinceLevelLoad>20 && !frog.activeSelf && hideSeek == 0){ 
			frog.SetActive(true); 
			// Runs only while the frog is inactive before the first round, so the first round
			// begins 20 s after the frog appears, around 40 s into the level.
			waitingTime = 20f;
		}
	}
	
	void CheckIfStartHideSeek(){
		if(waitingTime < 0 && waitingTime > -5){
			hideSeek++;
			waitingTime = -10f;
			hidden = true;
			stars.SetActive(true);
			StartCoroutine(Hide());
			
			fish.SetActive(false);
			butterfly.SetActive(false);
			frog.SetActive(false);
			
			// Frog and butterfly places are removed before the next pick, so all three places
			// differ, drawn from 9, 8 and 7 entries. The two removed places are then added back.
			int h = Random.Range(0, hidingPlaces.Count);
			frogHiding = hidingPlaces[h];
			hidingPlaces.RemoveAt(h);
			
			int j = Random.Range(0, hidingPlaces.Count);
			butterflyHiding = hidingPlaces[j];
			hidingPlaces.RemoveAt(j);
			
			int i = Random.Range(0, hidingPlaces.Count);
			fishHiding = hidingPlaces[i];
			
			hidingPlaces.Add(frogHiding);
			hidingPlaces.Add(butterflyHiding);
		}
	}
	
	void HideSeekGame(){
		foreach (Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Began){
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				
    			RaycastHit2D hit = Physics2D.GetRayIntersection(ray,Mathf.Infinity);
				if(hit.collider != null){
					if(hit.collider.name == frogHiding){
						GameObject foundFrog;
						// The z value is the distance from the camera at which the revealed animal
						// appears under the finger: 7 for the frog, 6 for the butterfly and 12 for
						// the fish.
						Vector3 positionOfFoundFrog = cameraGeneral.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y, 7f));
						foundFrog = Instantiate(frogPrefab, positionOfFoundFrog, frogPrefab.transform.rotation) as GameObject;
						// Replacing the place name with "found" stops further taps there from
						// matching, and lets PrepareNewHideSeek see that the animal is found.
						frogHiding = "found";
						foundFrog.GetComponent<AudioSource>().Play();
						StartCoroutine(GoToStart(foundFrog, frog));
					}
					if(hit.collider.name == butterflyHiding){
						GameObject foundButterfly;
						Vector3 positionOfFoundButterfly = cameraGeneral.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y, 6f));
						foundButterfly = Instantiate(butterflyPrefab, positionOfFoundButterfly, butterflyPrefab.transform.rotation) as GameObject;
						butterflyHiding = "found";
						foundButterfly.GetComponent<AudioSource>().Play();
						StartCoroutine(GoToStart(foundButterfly, butterfly));
					}
					if(hit.collider.name == fishHiding){
						GameObject foundFish;
						Vector3 positionOfFoundFish = cameraGeneral.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y, 12f));
						foundFish = Instantiate(fishPrefab, positionOfFoundFish, fishPrefab.transform.rotation) as GameObject;
						fishHiding = "found";
						foundFish.GetComponent<AudioSource>().Play();
						StartCoroutine(GoToStart(foundFish, fish));
					}
				}
			}
		}
	}
	
	IEnumerator GoToStart(GameObject found, GameObject start){
		yield return new WaitForSeconds(3f);
		Destroy(found);
		// The revealed copy is removed after 3 s, and the original animal is shown again 2 s later
		// for the next round.
		yield return new WaitForSeconds(2f);
		start.SetActive(true);
	}
	
	IEnumerator Hide(){
		yield return new WaitForSeconds(3f);
		stars.SetActive(false);
	}
	
	void PrepareNewHideSeek(){
		Debug.Log (frogHiding);
		Debug.Log (butterflyHiding);
		Debug.Log (fishHiding);
		// After rounds one to four, clearing hidden stops tap handling, and a 10 s countdown leads
		// to the next round.
		if(frogHiding == "found" && butterflyHiding == "found" && fishHiding == "found" && hideSeek < 5 && hidden){
			
			hidden = false;
			waitingTime = 10f;
			
		}
		
		// hideSeek reaches 5 when the fifth round starts, so clearing that round ends the game.
		// startEnd stops this from firing again, because hidden stays true.
		if(frogHiding == "found" && butterflyHiding == "found" && fishHiding == "found" && hideSeek >= 5 && !startEnd && hidden){
			
			startEnd = true;
			stars.SetActive(true);
			stars.GetComponent<AudioSource>().Play();
			
			StartCoroutine(EndScene(6f));
			
		}
	}
	
	IEnumerator EndScene(float waitTime){
		loading.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(waitTime);
		LoadingScreen loadingScreen = loading.GetComponent<LoadingScreen>();
		loadingScreen.enabled = true;
		Application.LoadLevel("MainMenu");
	}
}
