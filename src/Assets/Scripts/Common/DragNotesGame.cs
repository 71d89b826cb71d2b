/*
 * Runs a note-dragging minigame. Five seconds after the level loads, a button appears; pressing it
 * sets a flag that Update turns into a single StartGame call, which shows starting stars for three
 * seconds, disables the seven note colliders and shows the musician. Each AddNumber call plays
 * maracas, starts the dancer animation and counts one note. At 3, 6 and 9 notes, costume pieces
 * appear; at 12, the end scene swaps dancers, plays sounds and loads the main menu ten seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DragNotesGame : MonoBehaviour {


	
	public Texture2D gameButton;
	public GUISkin customSkin;
	public GameObject stars;
	public GameObject starsStart;
	public GameObject loading;
	public BoxCollider2D noteDO;
	public BoxCollider2D noteRE;
	public BoxCollider2D noteMI;
	public BoxCollider2D noteFA;
	public BoxCollider2D noteSOL;
	public BoxCollider2D noteLA;
	public BoxCollider2D noteSI;
	public GameObject musician;
	private int draggedNotes;
	private bool startGame;
	private bool gameStarted;
	private bool startEnd;
	public Animator animatorDancer;
	public GameObject hat;
	public GameObject skirt;
	public GameObject shoe1;
	public GameObject shoe2;
	public AudioSource maracas;
	public GameObject startDancer;
	public GameObject endDancer;

	// Use this for initialization
		void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(startGame && !gameStarted) {
			StartGame();
			gameStarted=true;
		}

		// While the count stays at a value, SetActive repeats every frame, and nothing here
		// deactivates a piece once it is shown.
		if(draggedNotes==3){
			hat.SetActive(true);
		}else if(draggedNotes==6){
			shoe1.SetActive(true);
			shoe2.SetActive(true);
		}else if (draggedNotes==9){
			skirt.SetActive(true);
		}else if(draggedNotes==12 && !startEnd){
			// Setting this first stops later frames at 12 from starting EndScene again.
			startEnd=true;
			StartCoroutine(EndScene());
		}
		}
	IEnumerator EndScene(){
		startDancer.SetActive(false);
		endDancer.SetActive(true);
		endDancer.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(4f);
		stars.SetActive(true);
		stars.GetComponent<AudioSource>().Play();
		loading.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(6f);
		LoadingScreen loadingScreen = loading.GetComponent<LoadingScreen>();
		loadingScreen.enabled = true;
		Application.LoadLevel("MainMenu"); 
	}
	void StartGame(){
		starsStart.SetActive(true);
		starsStart.GetComponent<AudioSource>().Play();
		StartCoroutine(Hide());
		noteDO.enabled=false;
		noteRE.enabled=false;
		noteMI.enabled=false;
		noteFA.enabled=false;
		noteSOL.enabled=false;
		noteLA.enabled=false;
		noteSI.enabled=false;
		musician.SetActive(true);
	}
	public void AddNumber(){
		maracas.GetComponent<AudioSource>().Play();
		animatorDancer.SetBool("dancing",true);
		draggedNotes++;
		
	}
	IEnumerator Hide(){
		yield return new WaitForSeconds(3f);
		starsStart.SetActive(false);
	}
	void OnGUI() {
		GUI.skin=customSkin;
		if(Time.timeSinceLevelLoad>5){
			// A square button 13% of screen height across, placed near the bottom with its left
			// edge 6% of height left of center.
			if(GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.06f,Screen.height*0.86f,Screen.height*0.13f,Screen.height*0.13f),gameButton)){
				startGame=true;
			}
		}
	}
}
