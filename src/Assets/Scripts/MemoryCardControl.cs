/*
 * Animates one memory card in response to touches. On each new touch over its own collider, the
 * card passes its GameObject name to MemoryGame.MemoryResult and plays the flip sequence that the
 * returned string names. MemoryGame also calls FlipBack on the first card of a mismatched pair,
 * and its delays are timed to finish together with this card's Flip2stayBack.
 */
using UnityEngine;
using System.Collections;

public class MemoryCardControl : MonoBehaviour {
    
    protected Animator animator;
	private GameObject memoryGame = null;
    private string whatIdo = null;

	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
		// Looked up by name once. Update dereferences it every frame, so the scene must contain an
		// object named "MemoryGame" that has a MemoryGame component.
		memoryGame = GameObject.Find("MemoryGame");
		animator.Play("card1stop");
	}
	
	// Update is called once per frame
	void Update () {
        
		MemoryGame memoryTouch = memoryGame.GetComponent<MemoryGame>();
		checktouch(memoryTouch);

	}

    void checktouch(MemoryGame memoryTouchResult)   
    {
        foreach (Touch t in Input.touches)
        {

            if (t.phase == TouchPhase.Began)
            {
                Vector3 wp = Camera.main.ScreenToWorldPoint(t.position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                // OverlapPoint returns a single collider at the touch point, and the card responds
                // only when that collider is its own.
                if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos))
                {
                    
                    // The card's GameObject name is its identity in MemoryGame, so the name has to
                    // match the position names ("1" to "6") that MemoryGame deals.
                    whatIdo = memoryTouchResult.MemoryResult(this.gameObject.name);

                    // "wait", and any other string, matches none of these checks, so the card does
                    // nothing.
                    if (whatIdo == "flip1stay")
                    {
                        animator.Play("card1flip");
                        StartCoroutine(Flip1stay());
                    }
                    if (whatIdo == "flip2stayBack")
                    {
                        animator.Play("card1flip");
                        StartCoroutine(Flip2stayBack());
                    }
                    if (whatIdo == "flip2stay")
                    {
                        animator.Play("card1flip");
                        // A correctly matched second card uses the same flip-and-stay sequence as
                        // a first card.
                        StartCoroutine(Flip1stay());
                    }
                    
                }
            }
        }
    }

    IEnumerator Flip1stay()
    {
        yield return new WaitForSeconds(2f);
        animator.Play("card1flipped");
    }

    /// <summary>
    /// Flips for 2 s, shows its face for 2 s, flips back at 4 s and returns to rest at 6 s. This
    /// matches the 6 s lock in MemoryGame.
    /// </summary>
    IEnumerator Flip2stayBack()
    {
        yield return new WaitForSeconds(2f);
        animator.Play("card1flipped");

        yield return new WaitForSeconds(2f);
        animator.Play("card1flipBack");

        yield return new WaitForSeconds(2f);
        animator.Play("card1stop");
    }

	/// <summary>
	/// Called by MemoryGame on the first card of a wrong pair. Its 4 s delay makes that card flip
	/// back at the same moment as the second card's Flip2stayBack.
	/// </summary>
	public void FlipBack()
	{
		StartCoroutine(FlipToStart());
	}

    IEnumerator FlipToStart()
    {
        yield return new WaitForSeconds(4f);
        animator.Play("card1flipBack");

        yield return new WaitForSeconds(2f);
        animator.Play("card1stop");
    }
}
