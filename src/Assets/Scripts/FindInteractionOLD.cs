/*
 * Draws and scores contacts between coloured interaction balls using pairwise distance checks
 * every frame, and shows either the score or a clash warning on screen. Update removes the lines
 * tagged "interaction", then runs the yellow, green, blue–red and same-colour searches. The blue
 * and red arrays are found once per frame and passed into the last three searches. Balls are
 * looked up by tag on each call and need no parent tag. Clash state is changed through public
 * methods and read back by getters and by OnGUI.
 */
using UnityEngine;

public class FindInteractionOLD : MonoBehaviour {
	private  GameObject[] interactionAll;
	private GameObject[] yellowCircles;
	private GameObject[] greenCircles;
	private GameObject[] blueCircles;
	private GameObject[] redCircles;

	public GameObject yellowLinePrefab;
	public GameObject greenLinePrefab;
	public GameObject blueredLinePrefab;
	public GameObject blackLinePrefab;
	/// <summary>
	/// Reset to 0 only when tagged lines are found at the start of a frame. Each search then adds
	/// to it or subtracts from it.
	/// </summary>
	private int score;
	public GUISkin customSkin;
	/// <summary>
	/// Changed only by ProteinClashAdd and ProteinClashRemove; ligandClash is set by LigandClash.
	/// </summary>
	private int proteinClash;
	private bool ligandClash;

	// Use this for initialization
	void Start () {
		score=0;
	}
	
	// Update is called once per frame
	void Update() 
	{
		// Unity's Destroy takes effect at the end of the frame, so old lines still exist while the
		// new ones are being built.
		interactionAll= GameObject.FindGameObjectsWithTag("interaction");
		if(interactionAll.Length>0)
		{
			score=0;
			foreach(GameObject line in interactionAll)
			{
				Destroy(line);
				
			}
		}

		FindYellowInteractions();
		// Looked up once here and shared by the three searches below, in this order.
		blueCircles=GameObject.FindGameObjectsWithTag ("blueball");
		redCircles=GameObject.FindGameObjectsWithTag ("redball");
		FindGreenInteractions(blueCircles, redCircles);
		FindBlueRedInteractions(blueCircles, redCircles);
		FindBadInteractions(blueCircles, redCircles);

	}

	//*********FUNCTIONS**************
	private void FindYellowInteractions()
	{
		yellowCircles=GameObject.FindGameObjectsWithTag ("yellowball");
		int build=0;
		if(yellowCircles.Length>0)
		{
			int lineNumber=1;
			foreach(var b in yellowCircles)
			{
				// Checks every ordered pair, including a ball against itself; the name check
				// removes the self pair.
				foreach (var y in yellowCircles)
				{
					if(b.transform.parent.gameObject.name!=y.transform.parent.gameObject.name)
					{
						float dist = Vector2.Distance(b.transform.position, y.transform.position);
						// dist > 0 also rejects two balls at exactly the same position. Yellow
						// contacts need a distance under 30.
						if(dist>0 && dist<30)
						{
							GameObject newLine= Instantiate(yellowLinePrefab, yellowLinePrefab.transform.position, yellowLinePrefab.transform.rotation) as GameObject;
							newLine.name="yellowInteraction"+lineNumber.ToString();
							lineNumber++;
							LineRenderer lr = newLine.GetComponent<LineRenderer>();
							Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
							lr.SetPosition(0, from);
							Vector3 to= new Vector3(y.transform.position.x, y.transform.position.y, -3f);
							lr.SetPosition(1, to);
							build++;
						}
					
					}	
				}
			}
		}
		// Example: three yellow balls on distinct parents, all within 30, give 6 directed hits, so
		// score gains 3.
		score+=build/2;
	}
	
	/// <summary>
	/// The parameters share names with the fields. Update passes in the arrays it has just stored.
	/// </summary>
	private void FindBlueRedInteractions(GameObject [] blueCircles, GameObject[] redCircles)
	{
		if(blueCircles.Length>0 && redCircles.Length>0)
		{
			int lineNumber=1;
			foreach(var b in blueCircles)
			{
				// Each blue–red pair is checked once, from the blue side, with a distance under
				// 40. It adds 1 to score without halving.
				foreach (var r in redCircles)
				{
					if(b.transform.parent.gameObject.name!=r.transform.parent.gameObject.name)
					{
						float dist = Vector2.Distance(b.transform.position, r.transform.position);
						if(dist>0 && dist<40)
						{
							GameObject newLine= Instantiate(blueredLinePrefab, blueredLinePrefab.transform.position, blueredLinePrefab.transform.rotation) as GameObject;
							newLine.name="blueRedInteraction"+lineNumber.ToString();
							lineNumber++;
							LineRenderer lr = newLine.GetComponent<LineRenderer>();
							Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
							lr.SetPosition(0, from);
							Vector3 to= new Vector3(r.transform.position.x, r.transform.position.y, -3f);
							lr.SetPosition(1, to);
							score++;
						}
					}	
				}
			}
		}
	}
	
	private void FindBadInteractions(GameObject [] blueCircles, GameObject[] redCircles)
	{
		// Shared by the blue and red loops, so the badInteraction names continue across both.
		int lineNumber=1;
		int build=0;
		if(blueCircles.Length>0 )
		{
			foreach(var b in blueCircles)
			{
				foreach (var be in blueCircles)
				{
					if(b.transform.parent.gameObject.name!=be.transform.parent.gameObject.name)
					{
						float dist = Vector2.Distance(b.transform.position, be.transform.position);
						// Same-colour clashes use a distance under 30 for both blue and red.
						if(dist>0 && dist<30)
						{
							GameObject newLine= Instantiate(blackLinePrefab, blackLinePrefab.transform.position, blackLinePrefab.transform.rotation) as GameObject;
							newLine.name="badInteraction"+lineNumber.ToString();
							lineNumber++;
							LineRenderer lr = newLine.GetComponent<LineRenderer>();
							Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
							lr.SetPosition(0, from);
							Vector3 to= new Vector3(be.transform.position.x, be.transform.position.y, -3f);
							lr.SetPosition(1, to);
							build++;
						}
					}	
				}
			}
		}
		
		if(redCircles.Length>0)
		{
			foreach(var b in redCircles)
			{
				foreach (var re in redCircles)
				{
					if(b.transform.parent.gameObject.name!=re.transform.parent.gameObject.name)
					{
						float dist = Vector2.Distance(b.transform.position, re.transform.position);
						if(dist>0 && dist<30)
						{
							GameObject newLine= Instantiate(blackLinePrefab, blackLinePrefab.transform.position, blackLinePrefab.transform.rotation) as GameObject;
							newLine.name="badInteraction"+lineNumber.ToString();
							lineNumber++;
							LineRenderer lr = newLine.GetComponent<LineRenderer>();
							Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
							lr.SetPosition(0, from);
							Vector3 to= new Vector3(re.transform.position.x, re.transform.position.y, -3f);
							lr.SetPosition(1, to);
							build++;
						}
					}	
				}
			}
		}
		// Example: one blue–blue pair and one red–red pair give build 4, so score loses 2.
		score -=build/2;
	} 
	
	private void FindGreenInteractions(GameObject [] blueCircles, GameObject[] redCircles)
	{
		// Green balls are looked up on every call, unlike blue and red, which arrive as
		// parameters.
		greenCircles=GameObject.FindGameObjectsWithTag ("greenball");
		int build=0;
		if(greenCircles.Length>0)
		{
			int lineNumber=1;
			foreach(var b in greenCircles)
			{
				foreach (var g in greenCircles)
				{
					if(b.transform.parent.gameObject.name!=g.transform.parent.gameObject.name)
					{
						float dist = Vector2.Distance(b.transform.position, g.transform.position);
						if(dist>0 && dist<40)
						{
							GameObject newLine= Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
							newLine.name="greenInteraction"+lineNumber.ToString();
							lineNumber++;
							LineRenderer lr = newLine.GetComponent<LineRenderer>();
							Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
							lr.SetPosition(0, from);
							Vector3 to= new Vector3(g.transform.position.x, g.transform.position.y, -3f);
							lr.SetPosition(1, to);
							build++;
						}
						
					}	
				}
			}
			
			// Green–blue and green–red pairs are checked once per pair and add 1 each. Both checks
			// run only when at least one green ball exists.
			if(blueCircles.Length>0)
			{
				foreach(var g in greenCircles)
				{
					foreach (var b in blueCircles)
					{
						if(g.transform.parent.gameObject.name!=b.transform.parent.gameObject.name)
						{
							float dist = Vector2.Distance(g.transform.position, b.transform.position);
							if(dist>0 && dist<40)
							{
								GameObject newLine= Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
								newLine.name="greenInteraction"+lineNumber.ToString();
								lineNumber++;
								LineRenderer lr = newLine.GetComponent<LineRenderer>();
								Vector3 from = new Vector3(g.transform.position.x, g.transform.position.y, -3f);
								lr.SetPosition(0, from);
								Vector3 to= new Vector3(b.transform.position.x, b.transform.position.y, -3f);
								lr.SetPosition(1, to);
								score++;
							}
							
						}	
					}
				}
			}
			
			if(redCircles.Length>0)
			{
				foreach(var g in greenCircles)
				{
					foreach (var re in redCircles)
					{
						if(g.transform.parent.gameObject.name!=re.transform.parent.gameObject.name)
						{
							float dist = Vector2.Distance(g.transform.position, re.transform.position);
							if(dist>0 && dist<40)
							{
								GameObject newLine= Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
								newLine.name="greenInteraction"+lineNumber.ToString();
								lineNumber++;
								LineRenderer lr = newLine.GetComponent<LineRenderer>();
								Vector3 from = new Vector3(g.transform.position.x, g.transform.position.y, -3f);
								lr.SetPosition(0, from);
								Vector3 to= new Vector3(re.transform.position.x, re.transform.position.y, -3f);
								lr.SetPosition(1, to);
								score++;
							}
							
						}	
					}
				}
			}
			
		}
		// Only the green–green total is halved; the cross-colour contacts were already counted
		// once.
		score+=build/2;
	}
	

	#region clashControl
	/// <summary>
	/// Add and Remove are expected to be paired. If Remove runs more often, the count goes negative
	/// and OnGUI then shows no warning at all.
	/// </summary>
	public void ProteinClashAdd()
	{
		proteinClash++;
	}

	public void ProteinClashRemove()
	{
		proteinClash--;
	}
	
	/// <summary>
	/// Overwrites the flag; it does not count calls.
	/// </summary>
	public void LigandClash(bool clash)
	{
		ligandClash=clash;
	}

	#endregion



	#region getterFunc
	public int GetScore()
	{
		return score;
	}
	public bool GetLigandClashReport()
	{
		return ligandClash;
	}
	public int GetProteinClashReport()
	{
		return proteinClash;
	}
	#endregion


	#region GUIpart
	void OnGUI () 
	{

		// Font size is 4.3% of screen height, for example 1080 × 0.043 = 46.44, which becomes 46.
		GUI.skin=customSkin;
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		GUI.skin.label.fontSize = (int)((Screen.height) * 0.043f);
		// The score appears only with no clash at all. A ligand clash takes precedence over a
		// protein clash.
		if(proteinClash==0 && ligandClash==false)
		{
			// Every rect value comes from Screen.height; at 1080 the label is at x 194.4, y 918,
			// with size 648 by 172.8. The best score is read from PlayerPrefs under the level name
			// plus "score", and shows 0 when the key is missing.
			GUI.Label(new Rect(Screen.height*0.18f, Screen.height*0.85f, Screen.height*0.6f, Screen.height*0.16f), "Score= "+ score.ToString()+"  (BestScore= "+PlayerPrefs.GetInt(Application.loadedLevelName+"score") +")");
		}
		else
		{
			if(ligandClash==true)
			{
				GUI.Label(new Rect(Screen.height*0.18f, Screen.height*0.85f, Screen.height*0.6f, Screen.height*0.16f), "ligand clash!");
			}
			else
			{
				// A negative proteinClash with no ligand clash matches neither branch, so nothing
				// is drawn.
				if(proteinClash>0)
				{
					GUI.Label(new Rect(Screen.height*0.18f, Screen.height*0.85f, Screen.height*0.6f, Screen.height*0.16f), "protein clash!");
				}
			}
		}
	}
	#endregion
}
