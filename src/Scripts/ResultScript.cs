/*
 * Shows the end-of-round screen for a timed mode. Start reads the scene to retry and the final
 * time from a StoreSceneName component, and saves a lower time as that scene's best in
 * PlayerPrefs. OnGUI then draws the retry, menu and share buttons and the time labels. Sharing
 * runs as a small string state in scoreShared ("no", "yes", "failed", "failedAgain"). The Social
 * callbacks update it, and its value picks which share texture OnGUI draws on later passes.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ResultScript : MonoBehaviour {
	public GUISkin customSkin;
	public Texture2D FullSquirrel;
	public Texture2D retry;
	public Texture2D menu;
	public Texture2D branch;
	public Texture2D nameApp;
	public Texture2D shareScore;
	public Texture2D okShared;
	public Texture2D errorShare;
	public Texture2D againErrorShare;


	/// <summary>
	/// Each of the four share buttons checks a different value of this field, so only one of them
	/// is drawn per pass. It starts at "no" and is changed only inside the Social callbacks.
	/// </summary>
	private string scoreShared = "no";
	private string retrySceneName;
	private int scoreFinal;
	/// <summary>
	/// Set in Start when this time beats the stored best. It decides which labels OnGUI shows.
	/// </summary>
	private bool newBestScore;
	private GameObject oldSceneName;


	
	// Use this for initialization
	void Start () {
		// Start needs a GameObject named SceneName that carries a StoreSceneName component. The
		// int cast truncates the score, so 59.7 becomes 59, which then passes the 60-second
		// achievement check.
		oldSceneName = GameObject.Find ("SceneName");
		StoreSceneName sn = oldSceneName.GetComponent<StoreSceneName>();
		retrySceneName = sn.ReturnOldSceneName ();
		scoreFinal = (int)sn.GetFinalScore ();
        // Lower is better here. A time is a new best when this scene has no key yet or the time is
        // strictly below the stored one: 45 against 52 writes 45 under "highscore" plus the scene
        // name. A tie keeps the old value, and newBestScore stays false.
        if (!PlayerPrefs.HasKey("highscore" + retrySceneName) || scoreFinal < PlayerPrefs.GetInt("highscore" + retrySceneName))
        {
            newBestScore = true;
            PlayerPrefs.SetInt ("highscore" + retrySceneName, scoreFinal);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		
		GUI.skin = customSkin;

        
		GUI.depth=1;

		// The label font scales with screen height, so a 720-pixel screen gives size 36.
		GUI.skin.label.fontSize = (int)(Screen.height*0.05f);
		
		// The share button is a square with side height*0.25, and its right edge sits at
		// width*0.458. At 1280x720 it spans x 406 to 586 and y 450 to 630. The buttons for the
		// other states reuse this rect, so they replace it in place.
		if(scoreShared=="no" && GUI.Button(new Rect(Screen.width*0.458f-Screen.height*0.25f,Screen.height*0.625f,Screen.height*0.25f,Screen.height*0.25f), shareScore)){	
			
			
			Social.localUser.Authenticate((bool signedIn) => {
				if (signedIn) {
					// Authentication successful, you can now do things like use
					// Social.localUser et cetera.
					Debug.Log ("Authentication successful");
					// Only the ParkTapTime scene reports to the "Time" leaderboard. For any other
					// scene, a successful sign-in leaves scoreShared as it was.
					if(retrySceneName=="ParkTapTime"){
						Social.ReportScore(scoreFinal, "Time", (bool success) => {
							// handle success or failure
							if (success){
								scoreShared = "yes";
						
								// After a successful report, a time of 60 or less also completes
								// the ExcellentTime achievement at 100 percent. If that call
								// succeeds, the achievements UI opens; if not, the leaderboard UI
								// opens.
								if (scoreFinal<=60){
									Social.ReportProgress ("ExcellentTime", 100.0d, (bool successA) => {
										// handle success or failure
										if (successA){
											Social.ShowAchievementsUI();
										}
										else{
											Social.ShowLeaderboardUI();
										}
									});			
								}
						
							}else{
								scoreShared = "failed";
							}
						});
					}
				} else {
					scoreShared = "failed";
				}
			});
		}
		
		// Once the score is shared, this slot shows okShared, and clicking it has no effect.
		if(scoreShared=="yes" && GUI.Button(new Rect(Screen.width*0.458f-Screen.height*0.25f,Screen.height*0.625f,Screen.height*0.25f,Screen.height*0.25f), okShared)){	
			
		}
		
		// This button retries from the "failed" state. A second failure moves the state to
		// "failedAgain", so againErrorShare is drawn in place of errorShare.
		if(scoreShared=="failed" && GUI.Button(new Rect(Screen.width*0.458f-Screen.height*0.25f,Screen.height*0.625f,Screen.height*0.25f,Screen.height*0.25f), errorShare)){	
				
			
			Social.localUser.Authenticate((bool signedIn) => {
				if (signedIn) {
					// Authentication successful, you can now do things like use
					// Social.localUser et cetera.
					Debug.Log ("Authentication successful");
					if(retrySceneName=="ParkTapTime"){
						Social.ReportScore(scoreFinal, "Time", (bool success) => {
							// handle success or failure
							if (success){
								scoreShared = "yes";
						
								if (scoreFinal<=60){
									Social.ReportProgress ("ExcellentTime", 100.0d, (bool successA) => {
										// handle success or failure
										if (successA){
											Social.ShowAchievementsUI();
										}
										else{
											Social.ShowLeaderboardUI();
										}
									});			
								}
						
							}else{
								scoreShared = "failedAgain";
							}
						});
					}
				} else {
					scoreShared = "failedAgain";
				}
			});
		}
		
		// This is the same retry again, but a failure here goes back to "failed", so repeated
		// failures alternate between the two error textures.
		if(scoreShared=="failedAgain" && GUI.Button(new Rect(Screen.width*0.458f-Screen.height*0.25f,Screen.height*0.625f,Screen.height*0.25f,Screen.height*0.25f), againErrorShare)){	
				
			
			Social.localUser.Authenticate((bool signedIn) => {
				if (signedIn) {
					// Authentication successful, you can now do things like use
					// Social.localUser et cetera.
					Debug.Log ("Authentication successful");
					if(retrySceneName=="ParkTapTime"){
						Social.ReportScore(scoreFinal, "Time", (bool success) => {
							// handle success or failure
							if (success){
								scoreShared = "yes";
						
								if (scoreFinal<=60){
									Social.ReportProgress ("ExcellentTime", 100.0d, (bool successA) => {
										// handle success or failure
										if (successA){
											Social.ShowAchievementsUI();
										}
										else{
											Social.ShowLeaderboardUI();
										}
									});			
								}
						
							}else{
								scoreShared = "failed";
							}
						});
					}
				} else {
					scoreShared = "failed";
				}
			});
			




		}
		
		
		
		// Both navigation buttons enable the LoadingScreen component on this object before
		// loading, so that component must be attached here. Retry reloads the scene name read in
		// Start.
		if (GUI.Button(new Rect(Screen.width*0.485f,Screen.height*0.5f,Screen.height*0.25f,Screen.height*0.25f), retry)){	
			
			LoadingScreen loadingScreen = GetComponent<LoadingScreen> ();
			loadingScreen.enabled = true;
			Application.LoadLevel (retrySceneName);
			
		}
		
		if (GUI.Button(new Rect(Screen.width*0.496f, Screen.height*0.75f,Screen.height*0.25f,Screen.height*0.25f), menu)){
			
			LoadingScreen loadingScreen = GetComponent<LoadingScreen> ();
			loadingScreen.enabled = true;
			Application.LoadLevel ("StartScreen");
			
		}
		
		// The branch, FullSquirrel and nameApp textures are drawn as buttons whose clicks have no
		// effect. The branch square is height-sized and centred horizontally.
		if (GUI.Button(new Rect(Screen.width*0.5f-Screen.height*0.5f,0,Screen.height,Screen.height), branch)){	
			
			
		}
		
		
		if (GUI.Button(new Rect(Screen.width-Screen.height*0.4f,Screen.height*0.6f,Screen.height*0.4f,Screen.height*0.4f), FullSquirrel)){	
			
			
		}
		
		if (GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.25f,Screen.height*0.4f,Screen.height*0.4f), nameApp)){	
			
		}

		// Without a new best, two labels show this time and the stored best. With a new best, one
		// label is enough, because Start has already made the stored value equal scoreFinal.
		if(!newBestScore){
			GUI.Label(new Rect(Screen.width*0.6f,Screen.height*0.2f,Screen.width*0.4f,Screen.height*0.1f),"Time: "+scoreFinal.ToString());
			GUI.Label(new Rect(Screen.width*0.6f,Screen.height*0.3f,Screen.width*0.4f,Screen.height*0.1f),"Best Time: "+PlayerPrefs.GetInt("highscore"+retrySceneName));
		}
		if(newBestScore){
			GUI.Label(new Rect(Screen.width*0.6f,Screen.height*0.2f,Screen.width*0.4f,Screen.height*0.1f),"New Best Time: "+scoreFinal.ToString());
		}

		

		
		
	}
}
