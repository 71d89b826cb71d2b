/*
 * Each frame it reads two scores and a ligand-clash flag from the FindInteraction and
 * FindInteractionAA components on this GameObject. Once no finger has touched the screen for over
 * 1.5 seconds and there is no clash, it turns the AA score into 0 to 3 stars and plays the
 * attached AudioSource when the top star or the win score is reached. OnGUI draws the star row
 * and, once the win score is met, an arrow button. The arrow saves the best results in PlayerPrefs
 * and enables the end screen on the object tagged "info", which Start looks up.
 */
using UnityEngine;

public class FinalScore : MonoBehaviour {

    public int scoreWin;
    /// <summary>
    /// The star thresholds are tested in ascending order and each passed test overwrites the last.
    /// For example, with 10, 20 and 30, an AA score of 25 gives 2 stars.
    /// </summary>
    public int star1score;
    public int star2score;
    public int star3score;

    int score;
    int scoreAA;
    bool ligandClash;

    int scoreFinal;

    public Texture2D greyStar;
    public Texture2D yellowStar;
    public Texture2D yellowArrow;

    public GUISkin customSkin;

    GameObject info;

    /// <summary>
    /// Seconds without any touch. Any touch resets it to zero.
    /// </summary>
    float time4Score;

    /// <summary>
    /// Latches that stop the sound replaying every frame while a score stays above its threshold.
    /// Each is cleared when its score falls back, so the sound can ring again.
    /// </summary>
    bool bellDone;
    bool bellDoneScore;

	// Use this for initialization
	void Start () 
    {
        scoreFinal = 0;

        info = GameObject.FindGameObjectWithTag("info");
        ligandClash = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        checkscore();

            // Stars update only after touches have stopped for over 1.5 seconds, so values seen
            // mid-drag do not change the rating.
            if (Input.touchCount == 0)
            {
                time4Score += Time.deltaTime;
                // While a ligand clash is reported, scoreFinal and both latches keep their last
                // values.
                if (time4Score > 1.5f && ligandClash == false)
                {
                    if (scoreAA < star1score)
                    {
                        scoreFinal = 0;
                    }
                    if (scoreAA >= star1score)
                    {
                        scoreFinal = 1;
                    }
                    if (scoreAA >= star2score)
                    {
                        scoreFinal = 2;
                    }
                    if (scoreAA >= star3score)
                    {
                        scoreFinal = 3;

                        if (bellDone == false)
                        {
                            GetComponent<AudioSource>().Play();
                            bellDone = true;
                        }
                    }
                    else if (scoreAA < star3score && bellDone == true)
                    {
                        bellDone = false;
                    }

                    if (score >= scoreWin && bellDoneScore == false)
                    {
                        GetComponent<AudioSource>().Play();
                        bellDoneScore = true;
                    }
                    else if (score < scoreWin && bellDoneScore == true)
                    {
                        bellDoneScore = false;
                    }
                }
            }
            else
            {
                time4Score = 0;
            }
	}
    /// <summary>
    /// Both components must be on this GameObject, or the calls below fail on a null reference.
    /// </summary>
    void checkscore()
    {
        FindInteraction findInt = gameObject.GetComponent<FindInteraction>();
        score = findInt.GetScore();
        ligandClash = findInt.GetLigandClashReport();


        FindInteractionAA findAA = gameObject.GetComponent<FindInteractionAA>();
        scoreAA = findAA.GetAAScore();
    }

	void OnGUI()
	{
        GUI.skin = customSkin;

		if(score >= scoreWin)
        {

			// Sizes and positions scale with screen height and are measured from the right edge,
			// so the layout keeps its proportions.
			if(GUI.Button(new Rect(Screen.width-Screen.height*0.36f, Screen.height*0.84f, Screen.height*0.16f, Screen.height*0.16f), yellowArrow))
			{

                // PlayerPrefs.GetInt returns 0 for a missing key, so the first win saves any
                // positive score or star count.
                if (score > PlayerPrefs.GetInt(Application.loadedLevelName + "score"))
                {
                    PlayerPrefs.SetInt(Application.loadedLevelName + "score", score);
                }

                if (scoreFinal > PlayerPrefs.GetInt(Application.loadedLevelName))
                {
                    PlayerPrefs.SetInt(Application.loadedLevelName, scoreFinal);
                }
				
				Canvas c = info.GetComponent<Canvas>();
				c.enabled = true;
                FinalInfoScreenEND finC = info.GetComponent<FinalInfoScreenEND>();
                finC.enabled = true;
			}
		}

            // Stars are buttons with empty handlers, drawn at offsets of 0.46, 0.56 and 0.66
            // screen heights from the right. Yellow stars fill from the leftmost (0.66) rightward.
            // At a height of 1000, one star lights the star at width minus 660.
            if(scoreFinal == 0)
			{
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.46f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), greyStar)){}
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.56f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), greyStar)){}
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.66f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), greyStar)){}
			}
            else if(scoreFinal == 1)
			{
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.46f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), greyStar)){}
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.56f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), greyStar)){}
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.66f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), yellowStar)){}
			}
            else if(scoreFinal == 2)
			{
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.46f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), greyStar)){}
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.56f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), yellowStar)){}
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.66f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), yellowStar)){}
			}
            else if(scoreFinal == 3)
			{
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.46f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), yellowStar)){}
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.56f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), yellowStar)){}
            if(GUI.Button(new Rect(Screen.width - Screen.height * 0.66f, Screen.height * 0.87f, Screen.height * 0.1f, Screen.height * 0.1f), yellowStar)){}
			}
	}
}
