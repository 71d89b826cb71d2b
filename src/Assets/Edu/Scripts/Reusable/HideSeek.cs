/*
 * Runs a single hide-and-seek round started by an on-screen button. The fish, butterfly and frog
 * appear in the first seconds, and once the button is pressed they vanish into three of nine named
 * places. Update shows the animals, starts the round once, handles taps while hidden is true and
 * watches for all three to be found. Each find spawns a revealed copy under the finger that
 * disappears after 5 s. Once all three are found, stars play and the scene returns to the main
 * menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class HideSeek : MonoBehaviour {

	public Texture2D gameButton;
	public GUISkin customSkin;
	public GameObject frog;
	public GameObject butterfly;
	public GameObject fish;
	public GameObject stars;
	public GameObject starsStart;
	public GameObject loading;
	private GameObject cameraGeneral;
	
	/// <summary>
	/// Set only by the GUI button. Once true, it stops CheckActive and triggers the round.
	/// </summary>
	private bool hideSeek;
	private bool hidden;
	private bool startEnd;
	
	public GameObject frogPrefab;
	public GameObject fishPrefab;
	public GameObject butterflyPrefab;
	
	private string frogHiding;
	private string butterflyHiding;
	private string fishHiding;
	
	private List<string> hidingPlaces = new List<string>();
	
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
		
		if(hidden){
			HideSeekGame();
		}
		CheckIfStartHideSeek();
		PrepareNewHideSeek();
	}
	
	
	void CheckActive(){
		// The animals appear 2, 3 and 4 s after load, and are turned back on if deactivated, until
		// the button is pressed.
		if(Time.timeSinceLevelLoad>2 && !fish.activeSelf && !hideSeek){ 
			fish.SetActive(true); 
		}
		if(Time.timeSinceLevelLoad>3 && !butterfly.activeSelf && !hideSeek){ 
			butterfly.SetActive(true); 
		}
		if(Time.timeSinceLevelLoad>4 && !frog.activeSelf && !hideSeek){ 
			frog.SetActive(true); 
		}
	}
	
	void CheckIfStartHideSeek(){
		// hidden never returns to false, so this branch runs at most once per scene.
		if(hideSeek && !hidden){
			hidden = true;
			starsStart.SetActive(true);
			starsStart.GetComponent<AudioSource>().Play();
			StartCoroutine(Hide());
			
			fish.SetActive(false);
			butterfly.SetActive(false);
			frog.SetActive(false);
			
			// Frog and butterfly places are removed before the next pick, so the three places are
			// distinct, drawn from 9, 8 and 7 entries.
			int h = UnityEngine.Random.Range(0, hidingPlaces.Count);
			frogHiding = hidingPlaces[h];
			hidingPlaces.RemoveAt(h);
			
			int j = UnityEngine.Random.Range(0, hidingPlaces.Count);
			butterflyHiding = hidingPlaces[j];
			hidingPlaces.RemoveAt(j);
			
			int i = UnityEngine.Random.Range(0, hidingPlaces.Count);
			fishHiding = hidingPlaces[i];
			
			hidingPlaces.Add(frogHiding);
			hidingPlaces.Add(fishHiding);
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
						Vector3 positionOfFoundFrog = cameraGeneral.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y, 7f));
						foundFrog = Instantiate(frogPrefab, positionOfFoundFrog, frogPrefab.transform.rotation) as GameObject;
						// Replacing the place name with "found" stops repeated taps on the same
						// place from matching again.
						frogHiding = "found";
						foundFrog.GetComponent<AudioSource>().Play();
						// Besides the revealed animal's own sound, this object's AudioSource also
						// plays on every find.
						GetComponent<AudioSource>().Play();
						StartCoroutine(GoToStart(foundFrog));
					}
					if(hit.collider.name == butterflyHiding){
						GameObject foundButterfly;
						Vector3 positionOfFoundButterfly = cameraGeneral.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y, 6f));
						foundButterfly = Instantiate(butterflyPrefab, positionOfFoundButterfly, butterflyPrefab.transform.rotation) as GameObject;
						butterflyHiding = "found";
						foundButterfly.GetComponent<AudioSource>().Play();
						GetComponent<AudioSource>().Play();
						StartCoroutine(GoToStart(foundButterfly));
					}
					if(hit.collider.name == fishHiding){
						GameObject foundFish;
						Vector3 positionOfFoundFish = cameraGeneral.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y, 12f));
						foundFish = Instantiate(fishPrefab, positionOfFoundFish, fishPrefab.transform.rotation) as GameObject;
						fishHiding = "found";
						foundFish.GetComponent<AudioSource>().Play();
						GetComponent<AudioSource>().Play();
						StartCoroutine(GoToStart(foundFish));
					}
				}
			}
		}
	}
	
	IEnumerator GoToStart(GameObject found){
		// Only the revealed copy is destroyed, and the original animal stays inactive for the rest
		// of the scene.
		yield return new WaitForSeconds(5f);
		Destroy(found);
		
	}
	
	IEnumerator Hide(){
		yield return new WaitForSeconds(3f);
		starsStart.SetActive(false);
	}
	
	void PrepareNewHideSeek(){
		// startEnd makes the end sequence start once, since this condition stays true on every
		// later frame.
		if(frogHiding == "found" && butterflyHiding == "found" && fishHiding == "found" && hideSeek && !startEnd && hidden){
			
			startEnd = true;
			StartCoroutine(EndScene());
			
		}
	}
	
	IEnumerator EndScene(){
		// The level loads 11 s after the last find: 5 s before the stars and sounds, then 6 s
		// more.
		yield return new WaitForSeconds(5f);
		stars.SetActive(true);
		stars.GetComponent<AudioSource>().Play();
		loading.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(6f);
		LoadingScreen loadingScreen = loading.GetComponent<LoadingScreen>();
		loadingScreen.enabled = true;
		Application.LoadLevel("MainMenu");
	}
	
	void OnGUI(){
		GUI.skin = customSkin;
		// The button appears after 5 s, once all three animals have been shown.
		if(Time.timeSinceLevelLoad>5){
			// A square button with sides of 0.13 × screen height, shifted 0.06 × height left of
			// centre, with its top at 0.86 × height. On 1920×1080 its corner is at (895.2, 928.8)
			// and it is 140.4 px wide.
			if(GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.06f,Screen.height*0.86f,Screen.height*0.13f,Screen.height*0.13f), gameButton)) {
				hideSeek = true;
			}
		}
	}
}
