/*
 * Animates a fish that reacts to touches. A new touch on its collider picks one of two animations
 * with even odds, then Wait puts the fish back in "RedFishSwim2Jump" after 4 or 6 seconds.
 * spriteTouched ignores further touches until then.
 */
using UnityEngine;
using System.Collections;

public class RedFishControl : MonoBehaviour {
    
    protected Animator animator;
    private bool spriteTouched = false;
    private float randomPlay = 0f;

	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
        animator.Play("RedFishSwim2Jump");        
    }
	
	// Update is called once per frame
	void Update () 
    {
        checktouch();
	}

    void checktouch()
    {       
        foreach (Touch t in Input.touches)
        {            
            if (t.phase == TouchPhase.Began)
            {
                Vector3 wp = Camera.main.ScreenToWorldPoint(t.position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                // The fish reacts only when the collider returned at the touch point is its own.
                if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos))
                {
                    if (!spriteTouched)
                    {
                        spriteTouched = true;
                        // A draw below 0.5 gives the jump, and anything else gives the swim. The
                        // two conditions are complementary, so exactly one runs.
                        randomPlay = Random.Range(0f, 1f);
                        if (randomPlay < 0.5f)
                        {
                            animator.Play("RedFishJump");
                            StartCoroutine(Wait(4));
                            // The splash sound runs alongside Wait(4) and plays 3 s into the jump,
                            // 1 s before the fish returns to its idle animation.
                            StartCoroutine(WaitSplash());
                        }
                        if (randomPlay >= 0.5f)
                        {
                            animator.Play("RedFishSwim2");
                            StartCoroutine(Wait(6));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Restores the idle animation and clears spriteTouched, which is the only way touches are
    /// accepted again.
    /// </summary>
    IEnumerator Wait(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        animator.Play("RedFishSwim2Jump");
        spriteTouched = false;
    }

    IEnumerator WaitSplash()
    {
        yield return new WaitForSeconds(3f);
        GetComponent<AudioSource>().Play();
    }
}
