/*
 * Runs a block-destruction round. After five seconds of level time, a button appears; pressing it
 * sets startGame. Update picks that up once to show and play the start stars, count the
 * "Blocks"-tagged objects, enable their CastleDestroyBlock scripts and destroy the MyButtons
 * objects. Each BlockDestroy call lowers the count. When the count or the tagged set reaches zero,
 * EndScene plays the end effects and loads MainMenu.
 */
using UnityEngine;
using System.Collections;

public class CastleGameDestroy : MonoBehaviour
{
	public Texture2D gameButton;
	public GUISkin customSkin;
	public GameObject stars;	
	public GameObject starsStart;	
	public GameObject loading;
	public GameObject[] MyButtons;
	
	private bool startGame;
	private bool gameStarted;
	private bool startEnd;
	GameObject[] blocksAll;
	
	private int	blocksCounter;
	
	
	// Use this for initialization
	void Start()
	{
	}
	// Update is called once per frame	
	void Update()
	{
		
		// Start game stars, prepare game, hide the stars
		if(startGame && !gameStarted){
			starsStart.SetActive(true);
			starsStart.GetComponent<AudioSource>().Play();
			StartCoroutine(Hide());
			PrepareGame();
			// Setting gameStarted keeps this branch from running again, even if the button is
			// pressed later.
			gameStarted = true;
			startGame=false;
			
		}
		if(gameStarted && !startEnd){
			// Game over when no blocks are left
			blocksAll = GameObject.FindGameObjectsWithTag("Blocks");
			// Either zero ends the round, with startEnd keeping EndScene from starting again.
			if(blocksCounter==0 || blocksAll.Length == 0){
				startEnd=true;
				StartCoroutine(EndScene());
			}
		}
	}
	
	/// <summary>
	/// Every "Blocks"-tagged object needs a CastleDestroyBlock component, because its script is
	/// enabled without a null check.
	/// </summary>
	void PrepareGame(){
		// Block counter
		blocksAll = GameObject.FindGameObjectsWithTag("Blocks");
		blocksCounter = blocksAll.Length;
		foreach(GameObject block in blocksAll){
			CastleDestroyBlock destruction = block.GetComponent<CastleDestroyBlock>();
			destruction.enabled = true;
		}
		// Delete buttons
		foreach(GameObject buttons in MyButtons){
			Destroy(buttons);
		}
	}
	
	// Destroy counter
	public void BlockDestroy(){
		blocksCounter--;
	}
	
	// End game
	IEnumerator EndScene() {
		
		stars.SetActive(true);
		stars.GetComponent<AudioSource>().Play();
		loading.GetComponent<AudioSource>().Play();
		
		// The six-second wait lets the stars and sounds play before the loading screen is enabled.
		yield return new WaitForSeconds(6);
		LoadingScreen loadingScreen = loading.GetComponent<LoadingScreen>();
		loadingScreen.enabled=true;
		Application.LoadLevel("MainMenu");
	}
	
	IEnumerator Hide() {
		yield return new WaitForSeconds(3);
		starsStart.SetActive(false);
	}
	
	void OnGUI() {
		GUI.skin = customSkin;
		// The button stays hidden for the first five seconds after the level loads.
		if(Time.timeSinceLevelLoad > 5.0f ){
			if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.06f, Screen.height*0.86f, Screen.height*0.13f, Screen.height*0.13f), gameButton)) {
				startGame = true;
			}
		}
	}
}
