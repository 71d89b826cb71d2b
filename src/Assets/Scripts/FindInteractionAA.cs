/*
 * Finds contacts between coloured interaction balls on objects tagged "aa", draws a line for each
 * contact and keeps a running score. Start caches the ball arrays by tag once. Update then
 * alternates two timed passes: a yellow pass, and a polar pass that runs the green, blue–red and
 * same-colour searches in that order. Each pass destroys its own earlier lines and subtracts its
 * earlier contribution before recomputing, so score tracks the latest yellowscore plus the latest
 * polarscore. Every search finds neighbours with Physics2D.OverlapCircleAll on one colour layer
 * and skips pairs whose parents share a name.
 */
using UnityEngine;

public class FindInteractionAA : MonoBehaviour {
	/// <summary>
	/// Holds the line objects found for the current pass; both passes reuse it with different tags.
	/// </summary>
	private GameObject[] interactionAll;
	private GameObject[] yellowCircles;
	private GameObject[] greenCircles;
	private GameObject[] blueCircles;
	private GameObject[] redCircles;

	public GameObject yellowLinePrefab;
	public GameObject greenLinePrefab;
	public GameObject blueredLinePrefab;
	public GameObject blackLinePrefab;
	private float waitTime;
	private int score;
	/// <summary>
	/// Contribution of the last yellow pass, kept so the next pass can take it back out of score.
	/// </summary>
	private int yellowscore;
	/// <summary>
	/// Contribution of the last polar pass: green and blue–red contacts minus same-colour clashes,
	/// so it can be negative.
	/// </summary>
	private int polarscore;

	private int proteinClash;
	private bool ligandClash;
	private GameObject lig;

	// Use this for initialization
	void Start () {
		score=0;
		yellowscore=0;
		polarscore=0;
			// Cached only once, so only balls that exist when Start runs act as search centres;
			// any collider on the matching layer can still be found as a neighbour.
			blueCircles=GameObject.FindGameObjectsWithTag ("blueball");
			redCircles=GameObject.FindGameObjectsWithTag ("redball");
		
		yellowCircles=GameObject.FindGameObjectsWithTag ("yellowball");
		greenCircles=GameObject.FindGameObjectsWithTag ("greenball");

		lig=GameObject.FindWithTag("ligand");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// waitTime starts at 0, so the first frame runs the yellow pass and sets it to 1. It
		// counts down, and once it falls into (0.5, 0.7) the polar pass runs and sets it to 0.3.
		// When that runs out, the next yellow pass starts. Each pass therefore follows the other
		// about 0.3 s later.
		waitTime-=Time.deltaTime; 
		if(waitTime<0)
		{
			waitTime=1f;
			interactionAll= GameObject.FindGameObjectsWithTag("yellowIntAA");
			if(interactionAll.Length>0) 
			{
				// The subtraction only happens when lines with this tag exist. yellowscore itself
				// is reset inside FindYellowInteractions.
				score -= yellowscore;
				foreach(GameObject line in interactionAll)
				{
					Destroy(line);
				}
			}
			
			FindYellowInteractions();
		}

		// Runs after the yellow check in the same frame, but waitTime was just set to 1, so the
		// two passes never run together. The window is 0.2 s wide, so a single frame longer than
		// that can step over it, and the polar pass then waits a full cycle.
		if(waitTime>0.5f && waitTime<0.7f)  
		{
			waitTime=0.3f;
			interactionAll= GameObject.FindGameObjectsWithTag("interactionAA");
			if(interactionAll.Length>0)
			{
				score -= polarscore;
				foreach(GameObject line in interactionAll)
				{
					Destroy(line);
					
				}
			}
			// Reset here because the three searches below only add to or subtract from polarscore.
			polarscore=0;
			
			// Worked example: one green–green pair (+1), one blue–red contact (+1) and one
			// blue–blue pair (−1) leave polarscore at 1.
			FindGreenInteractions();
			FindBlueRedInteractions();
			FindBadInteractions();
		}
	}


	//*********FUNCTIONS**************
	private void FindYellowInteractions()
	{
		// Counts directed hits. A pair is seen from both of its balls, so the total is halved at
		// the end.
		int build=0;
		yellowscore=0;

		if(yellowCircles.Length>0)
		{
			int lineNumber=1;
			foreach(var b in yellowCircles)
			{
				// Only balls whose parent is tagged "aa" are used, both as centres and as
				// neighbours.
				if(b.transform.parent.gameObject.tag=="aa")
				{
					// Radius 33 on the yellowball layer. The centre's own collider comes back too,
					// but the parent-name check drops it.
					Collider2D[] objects = Physics2D.OverlapCircleAll(b.transform.position,33f, 1 << LayerMask.NameToLayer("yellowball") );
					if(objects.Length>0)
					{
						foreach (var s in objects)
						{
							// Balls on the same parent never pair. Neither do balls on two
							// different objects that share a name.
							if(b.transform.parent.gameObject.name!=s.transform.parent.gameObject.name)
							{
								if(s.transform.parent.gameObject.tag=="aa")  
								{
									GameObject newLine= Instantiate(yellowLinePrefab, yellowLinePrefab.transform.position, yellowLinePrefab.transform.rotation) as GameObject;
									// lineNumber restarts at 1 on every call, so line names repeat
									// from pass to pass.
									newLine.name="yellowInteraction"+lineNumber.ToString();
									lineNumber++;
									LineRenderer lr = newLine.GetComponent<LineRenderer>();
									// Both ends are placed at z = −3.
									Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
									lr.SetPosition(0, from);
									Vector3 to= new Vector3(s.transform.position.x, s.transform.position.y, -3f);
									lr.SetPosition(1, to);
									build++;
								}
								
							}			
						}
					}
				}
			}
		}
		// Example: two yellow balls on different "aa" objects within range each find the other, so
		// build is 2 and score gains 1. An odd build rounds down.
		score+=build/2;
		yellowscore=build/2;
	}
	
	private void FindBlueRedInteractions()
	{
		// Runs only if both cached blue and red arrays are non-empty.
		if(blueCircles.Length>0 && redCircles.Length>0)
		{
			int lineNumber=1;
			foreach(var b in blueCircles)
			{
				if(b.transform.parent.gameObject.tag=="aa")
				{
					// Searched only from blue centres (radius 45), so each blue–red contact is
					// counted once and added without halving.
					Collider2D[] objects = Physics2D.OverlapCircleAll(b.transform.position,45f, 1 << LayerMask.NameToLayer("redball") );
					if(objects.Length>0)
					{
						foreach (var r in objects)
						{
							if(b.transform.parent.gameObject.name!=r.transform.parent.gameObject.name)
							{
								if(r.transform.parent.gameObject.tag=="aa")  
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
									polarscore++;
								}
								
							}			
						}
					}
				}
			}
		}
	}
	
	private void FindBadInteractions()
	{
		// Shared by the blue and red loops, so the badInteraction names keep counting up across
		// both.
		int lineNumber=1;
		int build=0;
		if(blueCircles.Length>0 )
		{
			foreach(var b in blueCircles)
			{
				if(b.transform.parent.gameObject.tag=="aa")
				{
					// Blue to blue within 40. Same-colour pairs are seen from both ends.
					Collider2D[] objects = Physics2D.OverlapCircleAll(b.transform.position,40f, 1 << LayerMask.NameToLayer("blueball") );
					if(objects.Length>0)
					{
						foreach (var r in objects)
						{
							if(b.transform.parent.gameObject.name!=r.transform.parent.gameObject.name)
							{
								if(r.transform.parent.gameObject.tag=="aa")  
								{
									GameObject newLine= Instantiate(blackLinePrefab, blackLinePrefab.transform.position, blackLinePrefab.transform.rotation) as GameObject;
									newLine.name="badInteraction"+lineNumber.ToString();
									lineNumber++;
									LineRenderer lr = newLine.GetComponent<LineRenderer>();
									Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
									lr.SetPosition(0, from);
									Vector3 to= new Vector3(r.transform.position.x, r.transform.position.y, -3f);
									lr.SetPosition(1, to);
									build++;
								}
								
							}			
						}
					}
				}
			}
		}
		
		if(redCircles.Length>0)
		{
			foreach(var b in redCircles)
			{
				if(b.transform.parent.gameObject.tag=="aa")
				{
					Collider2D[] objects = Physics2D.OverlapCircleAll(b.transform.position,40f, 1 << LayerMask.NameToLayer("redball") );
					if(objects.Length>0)
					{
						foreach (var r in objects)
						{
							if(b.transform.parent.gameObject.name!=r.transform.parent.gameObject.name)
							{
								if(r.transform.parent.gameObject.tag=="aa")  
								{
									GameObject newLine= Instantiate(blackLinePrefab, blackLinePrefab.transform.position, blackLinePrefab.transform.rotation) as GameObject;
									newLine.name="badInteraction"+lineNumber.ToString();
									lineNumber++;
									LineRenderer lr = newLine.GetComponent<LineRenderer>();
									Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
									lr.SetPosition(0, from);
									Vector3 to= new Vector3(r.transform.position.x, r.transform.position.y, -3f);
									lr.SetPosition(1, to);
									build++;
								}
								
							}			
						}
					}
				}
			}
		}
		// Example: one blue–blue pair and one red–red pair give build 4, which takes 2 off both
		// score and polarscore.
		score -=build/2;
		polarscore -= build/2;
	} 
	
	private void FindGreenInteractions()
	{
		int build=0;
		// The green–blue and green–red searches sit inside this check too, so none of them runs
		// without at least one cached green ball.
		if(greenCircles.Length>0)
		{
			int lineNumber=1;
			foreach(var b in greenCircles)
			{
				if(b.transform.parent.gameObject.tag=="aa")
				{
					// Green to green within 45. This count is halved at the end.
					Collider2D[] objects = Physics2D.OverlapCircleAll(b.transform.position,45f, 1 << LayerMask.NameToLayer("greenball") );
					if(objects.Length>0)
					{
						foreach (var s in objects)
						{
							if(b.transform.parent.gameObject.name!=s.transform.parent.gameObject.name)
							{
								if(s.transform.parent.gameObject.tag=="aa")  
								{
									GameObject newLine= Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
									newLine.name="greenInteraction"+lineNumber.ToString();
									lineNumber++;
									LineRenderer lr = newLine.GetComponent<LineRenderer>();
									Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
									lr.SetPosition(0, from);
									Vector3 to= new Vector3(s.transform.position.x, s.transform.position.y, -3f);
									lr.SetPosition(1, to);
									build++;
								}
								
							}			
						}
					}
				}
			}
			
			// Green–blue and green–red contacts are searched only from green centres. Each one is
			// counted once and added directly, and its line continues the greenInteraction
			// numbering.
			if(blueCircles.Length>0)
			{
				foreach(var b in greenCircles)
				{
					if(b.transform.parent.gameObject.tag=="aa")
					{
						Collider2D[] objects = Physics2D.OverlapCircleAll(b.transform.position,45f, 1 << LayerMask.NameToLayer("blueball") );
						if(objects.Length>0)
						{
							foreach (var s in objects)
							{
								if(b.transform.parent.gameObject.name!=s.transform.parent.gameObject.name)
								{
									if(s.transform.parent.gameObject.tag=="aa")  
									{
										GameObject newLine= Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
										newLine.name="greenInteraction"+lineNumber.ToString();
										lineNumber++;
										LineRenderer lr = newLine.GetComponent<LineRenderer>();
										Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
										lr.SetPosition(0, from);
										Vector3 to= new Vector3(s.transform.position.x, s.transform.position.y, -3f);
										lr.SetPosition(1, to);
										score++;
										polarscore++;
									}
									
								}			
							}
						}
					}
				}
			}
			
			if(redCircles.Length>0)
			{
				foreach(var b in greenCircles)
				{
					if(b.transform.parent.gameObject.tag=="aa")
					{
						Collider2D[] objects = Physics2D.OverlapCircleAll(b.transform.position,45f, 1 << LayerMask.NameToLayer("redball") );
						if(objects.Length>0)
						{
							foreach (var s in objects)
							{
								if(b.transform.parent.gameObject.name!=s.transform.parent.gameObject.name)
								{
									if(s.transform.parent.gameObject.tag=="aa")  
									{
										GameObject newLine= Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
										newLine.name="greenInteraction"+lineNumber.ToString();
										lineNumber++;
										LineRenderer lr = newLine.GetComponent<LineRenderer>();
										Vector3 from = new Vector3(b.transform.position.x, b.transform.position.y, -3f);
										lr.SetPosition(0, from);
										Vector3 to= new Vector3(s.transform.position.x, s.transform.position.y, -3f);
										lr.SetPosition(1, to);
										score++;
										polarscore++;
									}
									
								}			
							}
						}
					}
				}
			}
			
		}
		// Only the green–green total needs halving; the cross-colour contacts were already added
		// above.
		score+=build/2;
		polarscore+=build/2;
	}
	
	/// <summary>
	/// Returns the running total at the moment of the call. Between passes this mixes the newest
	/// yellow result with the last polar result.
	/// </summary>
	public int GetAAScore()
	{
		return score;
	}

}
