/*
 * Scores and draws contacts between circles under the ligand and circles under parents tagged aa.
 * Circles are gathered by tag once in Start. Update then alternates on a timer between a yellow
 * pass and a polar pass, which covers green, blue/red and same-colour contacts. Each pass destroys
 * the lines the previous one drew and subtracts that pass's earlier contribution from score. It
 * then rebuilds lines from prefabs and adds the new count, so score tracks the latest yellow count
 * plus the latest polar count. LigandClash, GetScore and GetLigandClashReport are the outward
 * calls.
 */
using UnityEngine;

public class FindInteraction : MonoBehaviour {

    /// <summary>
    /// Scratch array shared by both passes, holding the lines found by tag just before they are
    /// destroyed.
    /// </summary>
    GameObject[] interactionAll;

	/// <summary>
	/// Filled once in Start, so circles created later are never scanned, although the positions of
	/// the cached circles are read fresh on every pass.
	/// </summary>
	GameObject[] yellowCircles;
	GameObject[] greenCircles;
	GameObject[] blueCircles;
    GameObject[] redCircles;

    GameObject lig;

	public GameObject yellowLinePrefab;
	public GameObject greenLinePrefab;
    public GameObject blueredLinePrefab;
    public GameObject blackLinePrefab;

	/// <summary>
	/// Starts at 0, so on the first frame it drops below zero and a yellow pass runs at once.
	/// </summary>
	float waitTime;
    /// <summary>
    /// yellowscore and polarscore hold what the latest yellow and polar passes added to this total,
    /// so each pass can take its own share back out before recounting. polarscore can go negative
    /// through FindBadInteractions.
    /// </summary>
    int score;
    int yellowscore;
    int polarscore;

    public GUISkin customSkin;

    bool ligandClash;
	// Use this for initialization
	void Start () 
    {
        score = 0;
        yellowscore = 0;
        polarscore = 0;


        blueCircles = GameObject.FindGameObjectsWithTag("blueball");
        redCircles = GameObject.FindGameObjectsWithTag("redball");
        yellowCircles = GameObject.FindGameObjectsWithTag("yellowball");
        greenCircles = GameObject.FindGameObjectsWithTag("greenball");

        // Only the first object tagged ligand is kept; LigandClash needs it to exist and carry a
        // Rigidbody2D.
        lig = GameObject.FindWithTag("ligand");
	}
	
	// Update is called once per frame
	void Update () 
    {
		// Timer cycle: after being reset to 1, it counts down until it lands between 0.7 and 0.5,
		// about 0.3 s later. There the polar pass runs and drops it to 0.3, and another 0.3 s
		// brings it below zero for the next yellow pass. So yellow passes come roughly every 0.6 s
		// with a polar pass midway. A frame longer than 0.2 s can step over the window and skip
		// that cycle's polar pass.
		waitTime -= Time.deltaTime;
		if(waitTime < 0)
		{
			waitTime = 1f;
			interactionAll = GameObject.FindGameObjectsWithTag("yellowInt");
			if(interactionAll.Length > 0)
			{

                // Taking back the previous yellow count keeps the same contacts from being counted
                // twice. Finding the old lines relies on copies of the yellow prefab carrying the
                // yellowInt tag.
                score -= yellowscore;

				foreach(GameObject line in interactionAll)
				{
					Destroy(line);
				}

			}

			FindYellowInteractions();
		}

        if (waitTime > 0.5f && waitTime < 0.7f)
        {
            // Dropping to 0.3 leaves the window at once, so the polar pass runs only once per
            // cycle.
            waitTime = 0.3f;
            interactionAll = GameObject.FindGameObjectsWithTag("interaction");
            if (interactionAll.Length > 0)
            {

                // polarscore already includes the negative same-colour contacts, so subtracting it
                // restores those too. Finding the lines relies on copies of the green, blue/red
                // and black prefabs carrying the interaction tag.
                score -= polarscore;

                foreach (GameObject line in interactionAll)
                {
                    Destroy(line);
                }

            }
            // Reset even when no lines were found. The three calls below add straight into
            // polarscore, so they must start from zero.
            polarscore = 0;
            FindGreenInteractions();
            FindBlueRedInteractions();
            FindBadInteractions();
        }
	}


    /// <summary>
    /// Returns the closest collider whose parent is tagged aa and is not named like circle1's
    /// parent. The search starts from circle1's own collider at distance 10000, so when nothing
    /// qualifies that own collider comes back. Its parent name matches circle1's, so the callers'
    /// name check rejects it and no line is drawn. circle1 and every candidate need a parent
    /// transform. Example: qualifying candidates at 20 and 12 units give the one at 12.
    /// </summary>
    Collider2D selectNearest(GameObject circle1, Collider2D[] hitColliders)
    {
        Collider2D hit = circle1.GetComponent<Collider2D>();
        float dist = 10000;
        foreach (Collider2D c in hitColliders)
        {
            // Parents are compared by name, so a different parent that shares the name is skipped
            // as if it were the same one.
            if (circle1.transform.parent.gameObject.name != c.transform.parent.gameObject.name)
            {
                if (c.transform.parent.gameObject.tag == "aa")
                {
                    float distBetween = Vector2.Distance(circle1.transform.position, c.transform.position);
                    if (distBetween < dist)
                    {
                        dist = distBetween;
                        hit = c;
                    }
                }
            }
        }
        return hit;
    }

	/// <summary>
	/// Links each yellow circle under the ligand to the nearest yellow-layer circle within 33 units
	/// on an aa parent, so each ligand circle draws at most one line. The count is kept locally,
	/// added to score and stored in yellowscore for Update to subtract next time. Example: three
	/// ligand yellow circles, two with a partner in range, add 2.
	/// </summary>
	void FindYellowInteractions()
	{
        int score1 = 0;
        yellowscore = 0;
		if(yellowCircles.Length > 0)
		{
			int counter1 = 1;
			foreach(GameObject yellowCircle1 in yellowCircles)
			{
				if(yellowCircle1.transform.parent.gameObject.tag == "ligand")
				{
					// The mask limits the query to the yellowball layer, so a circle is found here
					// only if it sits on that layer, whatever its tag.
					Collider2D[] hitColliders = Physics2D.OverlapCircleAll(yellowCircle1.transform.position, 33f, 1 << LayerMask.NameToLayer("yellowball"));
					if(hitColliders.Length>0)
					{
						//Pick nearest
                        Collider2D hit = selectNearest(yellowCircle1, hitColliders);

						// Drops the fallback result that selectNearest returns when no candidate
						// qualified.
						if(yellowCircle1.transform.parent.gameObject.name != hit.transform.parent.gameObject.name)
						{
							GameObject newLine = Instantiate(yellowLinePrefab, yellowLinePrefab.transform.position, yellowLinePrefab.transform.rotation) as GameObject;
							newLine.name = "yellowInteraction"+counter1.ToString();
							counter1++;
							LineRenderer line = newLine.GetComponent<LineRenderer>();
							// Endpoints take the circles' x and y but a fixed z of -3, as in every
							// pass.
							Vector3 vect1 = new Vector3(yellowCircle1.transform.position.x, yellowCircle1.transform.position.y, -3);
							line.SetPosition (0, vect1);
							Vector3 vect2 = new Vector3(hit.transform.position.x, hit.transform.position.y, -3);
							line.SetPosition (1, vect2);
                            score1 += 1;
						}


					}
				}
			}
		}
        score += score1;
        yellowscore = score1;
	}

    /// <summary>
    /// Counts opposite-colour contacts starting from the ligand side. Ligand blue circles link to
    /// red-layer circles and ligand red circles to blue-layer circles within 45 units. If green
    /// circles exist, ligand blue and red circles also link to green-layer circles. Each line adds
    /// 1 to score and polarscore.
    /// </summary>
    void FindBlueRedInteractions()
    {
        // The green section below sits inside this check, so without both blue and red circles no
        // blue-to-green or red-to-green contacts are counted here.
        if (blueCircles.Length > 0 && redCircles.Length > 0)
        {
            int counter1 = 1;
            foreach (GameObject blueCircle in blueCircles)
            {
                if (blueCircle.transform.parent.gameObject.tag == "ligand")
                {
                    Collider2D[] hitColliders = Physics2D.OverlapCircleAll(blueCircle.transform.position, 45f, 1 << LayerMask.NameToLayer("redball"));
                    if (hitColliders.Length > 0)
                    {

                        Collider2D hit = selectNearest(blueCircle, hitColliders);

                        if (blueCircle.transform.parent.gameObject.name != hit.transform.parent.gameObject.name)
                        {
                            GameObject newLine = Instantiate(blueredLinePrefab, blueredLinePrefab.transform.position, blueredLinePrefab.transform.rotation) as GameObject;
                            newLine.name = "blueRedInteraction" + counter1.ToString();
                            counter1++;
                            LineRenderer line = newLine.GetComponent<LineRenderer>();
                            Vector3 vect1 = new Vector3(blueCircle.transform.position.x, blueCircle.transform.position.y, -3);
                            line.SetPosition(0, vect1);
                            Vector3 vect2 = new Vector3(hit.transform.position.x, hit.transform.position.y, -3);
                            line.SetPosition(1, vect2);
                            score += 1;
                            polarscore += 1;
                        }
                    }
                }
            }
            foreach (GameObject redCircle in redCircles)
            {
                if (redCircle.transform.parent.gameObject.tag == "ligand")
                {
                    Collider2D[] hitColliders = Physics2D.OverlapCircleAll(redCircle.transform.position, 45f, 1 << LayerMask.NameToLayer("blueball"));
                    if (hitColliders.Length > 0)
                    {

                        Collider2D hit = selectNearest(redCircle, hitColliders);

                        if (redCircle.transform.parent.gameObject.name != hit.transform.parent.gameObject.name)
                        {
                            GameObject newLine = Instantiate(blueredLinePrefab, blueredLinePrefab.transform.position, blueredLinePrefab.transform.rotation) as GameObject;
                            newLine.name = "blueRedInteraction"+counter1.ToString();
                            counter1++;
                            LineRenderer line = newLine.GetComponent<LineRenderer>();
                            Vector3 vect1 = new Vector3(redCircle.transform.position.x, redCircle.transform.position.y, -3);
                            // Indices are set in reverse, so index 0 of every blue/red line sits
                            // at the blue end, whichever circle started the search.
                            line.SetPosition(1, vect1);
                            Vector3 vect2 = new Vector3(hit.transform.position.x, hit.transform.position.y, -3);
                            line.SetPosition(0, vect2);
                            score += 1;
                            polarscore += 1;
                        }
                    }
                }
            }


            if (greenCircles.Length > 0)
            {
                // Numbering restarts, but the blueGreen and redGreen prefixes keep these names
                // apart from the blueRed lines.
                counter1 = 1;
                foreach (GameObject blueCircle in blueCircles)
                {
                    if (blueCircle.transform.parent.gameObject.tag == "ligand")
                    {
                        Collider2D[] hitColliders = Physics2D.OverlapCircleAll(blueCircle.transform.position, 45f, 1 << LayerMask.NameToLayer("greenball"));
                        if (hitColliders.Length > 0)
                        {

                            Collider2D hit = selectNearest(blueCircle, hitColliders);

                            if (blueCircle.transform.parent.gameObject.name != hit.transform.parent.gameObject.name)
                            {
                                GameObject newLine = Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
                                newLine.name = "blueGreenInteraction" + counter1.ToString();
                                counter1++;
                                LineRenderer line = newLine.GetComponent<LineRenderer>();
                                Vector3 vect1 = new Vector3(blueCircle.transform.position.x, blueCircle.transform.position.y, -3);
                                line.SetPosition(0, vect1);
                                Vector3 vect2 = new Vector3(hit.transform.position.x, hit.transform.position.y, -3);
                                line.SetPosition(1, vect2);
                                score += 1;
                                polarscore += 1;
                            }
                        }
                    }
                }
                foreach (GameObject redCircle in redCircles)
                {
                    if (redCircle.transform.parent.gameObject.tag == "ligand")
                    {
                        Collider2D[] hitColliders = Physics2D.OverlapCircleAll(redCircle.transform.position, 45f, 1 << LayerMask.NameToLayer("greenball"));
                        if (hitColliders.Length > 0)
                        {

                            Collider2D hit = selectNearest(redCircle, hitColliders);

                            if (redCircle.transform.parent.gameObject.name != hit.transform.parent.gameObject.name)
                            {
                                GameObject newLine = Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
                                newLine.name = "redGreenInteraction" + counter1.ToString();
                                counter1++;
                                LineRenderer line = newLine.GetComponent<LineRenderer>();
                                Vector3 vect1 = new Vector3(redCircle.transform.position.x, redCircle.transform.position.y, -3);
                                line.SetPosition(0, vect1);
                                Vector3 vect2 = new Vector3(hit.transform.position.x, hit.transform.position.y, -3);
                                line.SetPosition(1, vect2);
                                score += 1;
                                polarscore += 1;
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Penalises same-colour contacts. A ligand blue circle within 40 units of a blue-layer circle,
    /// or a ligand red circle within 40 units of a red-layer circle, on an aa parent, draws a black
    /// line and takes 1 from score and polarscore. Example: one blue pair and one red pair lower
    /// the polar total by 2.
    /// </summary>
    void FindBadInteractions()
    {
        // One counter spans both loops, so red lines continue the numbering after the blue ones.
        int counter1 = 1;
        if (blueCircles.Length > 0)
        {
            foreach (GameObject blueCircle in blueCircles)
            {
                if (blueCircle.transform.parent.gameObject.tag == "ligand")
                {
                    Collider2D[] hitColliders = Physics2D.OverlapCircleAll(blueCircle.transform.position, 40f, 1 << LayerMask.NameToLayer("blueball"));
                    if (hitColliders.Length > 0)
                    {

                        Collider2D hit = selectNearest(blueCircle, hitColliders);

                        if (blueCircle.transform.parent.gameObject.name != hit.transform.parent.gameObject.name)
                        {
                            GameObject newLine = Instantiate(blackLinePrefab, blackLinePrefab.transform.position, blackLinePrefab.transform.rotation) as GameObject;
                            newLine.name = "badInteraction" + counter1.ToString();
                            counter1++;
                            LineRenderer line = newLine.GetComponent<LineRenderer>();
                            Vector3 vect1 = new Vector3(blueCircle.transform.position.x, blueCircle.transform.position.y, -3);
                            line.SetPosition(0, vect1);
                            Vector3 vect2 = new Vector3(hit.transform.position.x, hit.transform.position.y, -3);
                            line.SetPosition(1, vect2);
                            score -= 1;
                            polarscore -= 1;
                        }
                    }
                }
            }
        }
        if (redCircles.Length > 0)
        {
            foreach (GameObject redCircle in redCircles)
            {
                if (redCircle.transform.parent.gameObject.tag == "ligand")
                {
                    Collider2D[] hitColliders = Physics2D.OverlapCircleAll(redCircle.transform.position, 40f, 1 << LayerMask.NameToLayer("redball"));
                    if (hitColliders.Length > 0)
                    {

                        Collider2D hit = selectNearest(redCircle, hitColliders);

                        if (redCircle.transform.parent.gameObject.name != hit.transform.parent.gameObject.name)
                        {
                            GameObject newLine = Instantiate(blackLinePrefab, blackLinePrefab.transform.position, blackLinePrefab.transform.rotation) as GameObject;
                            newLine.name = "badInteraction" + counter1.ToString();
                            counter1++;
                            LineRenderer line = newLine.GetComponent<LineRenderer>();
                            Vector3 vect1 = new Vector3(redCircle.transform.position.x, redCircle.transform.position.y, -3);
                            line.SetPosition(0, vect1);
                            Vector3 vect2 = new Vector3(hit.transform.position.x, hit.transform.position.y, -3);
                            line.SetPosition(1, vect2);
                            score -= 1;
                            polarscore -= 1;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs three separate 45-unit queries from each ligand green circle, against the green, blue
    /// and red layers. One ligand green circle can therefore draw up to three lines, each adding 1
    /// to score and polarscore. The blue and red queries run only if such circles were found in
    /// Start, and the counter keeps rising across all three loops.
    /// </summary>
    void FindGreenInteractions()
    {
        if(greenCircles.Length > 0)
		{
			int counter1 = 1;
			foreach(GameObject greenCircle1 in greenCircles)
			{
				if(greenCircle1.transform.parent.gameObject.tag == "ligand")
				{
					Collider2D[] hitColliders = Physics2D.OverlapCircleAll(greenCircle1.transform.position, 45f, 1 << LayerMask.NameToLayer("greenball"));
					if(hitColliders.Length>0)
					{
                        Collider2D hit = selectNearest(greenCircle1, hitColliders);

						if(greenCircle1.transform.parent.gameObject.name != hit.transform.parent.gameObject.name)
						{
							GameObject newLine = Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
							newLine.name = "greenInteraction"+counter1.ToString();
							counter1++;
							LineRenderer line = newLine.GetComponent<LineRenderer>();
							Vector3 vect1 = new Vector3(greenCircle1.transform.position.x, greenCircle1.transform.position.y, -3);
							line.SetPosition (0, vect1);
							Vector3 vect2 = new Vector3(hit.transform.position.x, hit.transform.position.y, -3);
							line.SetPosition (1, vect2);
                            score += 1;
                            polarscore += 1;
						}
					}
				}
			}

            if (blueCircles.Length > 0)
            {
                foreach (GameObject greenCircle1 in greenCircles)
                {
                    if (greenCircle1.transform.parent.gameObject.tag == "ligand")
                    {
                        Collider2D[] hitColliders = Physics2D.OverlapCircleAll(greenCircle1.transform.position, 45f, 1 << LayerMask.NameToLayer("blueball"));
                        if (hitColliders.Length > 0)
                        {

                            Collider2D hit = selectNearest(greenCircle1, hitColliders);

                            if (greenCircle1.transform.parent.gameObject.name != hit.transform.parent.gameObject.name)
                            {
                                GameObject newLine = Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
                                newLine.name = "greenInteraction" + counter1.ToString();
                                counter1++;
                                LineRenderer line = newLine.GetComponent<LineRenderer>();
                                Vector3 vect1 = new Vector3(greenCircle1.transform.position.x, greenCircle1.transform.position.y, -3);
                                line.SetPosition(0, vect1);
                                Vector3 vect2 = new Vector3(hit.transform.position.x, hit.transform.position.y, -3);
                                line.SetPosition(1, vect2);
                                score += 1;
                                polarscore += 1;
                            }
                        }
                    }
                }
            }
            

            if (redCircles.Length > 0)
            {
                foreach (GameObject greenCircle1 in greenCircles)
                {
                    if (greenCircle1.transform.parent.gameObject.tag == "ligand")
                    {
                        Collider2D[] hitColliders = Physics2D.OverlapCircleAll(greenCircle1.transform.position, 45f, 1 << LayerMask.NameToLayer("redball"));
                        if (hitColliders.Length > 0)
                        {

                            Collider2D hit = selectNearest(greenCircle1, hitColliders);

                            if (greenCircle1.transform.parent.gameObject.name != hit.transform.parent.gameObject.name)
                            {
                                GameObject newLine = Instantiate(greenLinePrefab, greenLinePrefab.transform.position, greenLinePrefab.transform.rotation) as GameObject;
                                newLine.name = "greenInteraction" + counter1.ToString();
                                counter1++;
                                LineRenderer line = newLine.GetComponent<LineRenderer>();
                                Vector3 vect1 = new Vector3(greenCircle1.transform.position.x, greenCircle1.transform.position.y, -3);
                                line.SetPosition(0, vect1);
                                Vector3 vect2 = new Vector3(hit.transform.position.x, hit.transform.position.y, -3);
                                line.SetPosition(1, vect2);
                                score += 1;
                                polarscore += 1;
                            }
                        }
                    }
                }
            }
		}
    }

    /// <summary>
    /// Stores the flag but freezes the ligand in every case, even when clash is false. Making its
    /// Rigidbody2D kinematic stops physics from moving it, and nothing in this class unfreezes it.
    /// </summary>
    public void LigandClash(bool clash)
    {
        ligandClash = clash;
        //lock to current position...
        lig.GetComponent<Rigidbody2D>().isKinematic = true;
    }

    /// <summary>
    /// Between passes this is the latest yellow count plus the latest polar count. It can fall
    /// below zero when same-colour contacts outnumber the rest.
    /// </summary>
    public int GetScore()
    {
        return score;
    }
    /// <summary>
    /// Returns the last value given to LigandClash, and false until that is called.
    /// </summary>
    public bool GetLigandClashReport()
    {
        return ligandClash;
    }
}
