using UnityEngine;

public class StoreSceneName : MonoBehaviour {

	string oldSceneName;
	string currentSceneName;
	float FinalScore;

	GameObject score;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (score != null) {
			if (currentSceneName == "ParkTapTime") {
				FoodScore _fs = score.GetComponent<FoodScore> ();
				FinalScore = _fs.GetScore ();
			} else if (currentSceneName == "Survival" || currentSceneName == "Easy") {
				FoodScoreSurvival _fs = score.GetComponent<FoodScoreSurvival> ();
				FinalScore = _fs.GetScore ();
			}
		}

	}

	void OnLevelWasLoaded (int level){
		oldSceneName = currentSceneName;
		currentSceneName = Application.loadedLevelName;

		score = GameObject.Find ("UpdatedFoodScore");

	}

	//Get the previous scene name
	public string ReturnOldSceneName () {
		return oldSceneName;
	}

	//Get the final score
	public float GetFinalScore () {

		return FinalScore;
	}
}
