/*
 * Plays a jump animation when its collider is touched, then after 4 s plays the sound, switches to
 * "RedFishNoJump" and accepts touches again.
 */
using UnityEngine;
using System.Collections;

public class RedFishJump : MonoBehaviour {

    protected Animator animator;
    private bool spriteTouched = false;

    // Use this for initialization

    void Start()        
    {
        animator = GetComponent<Animator>();
      
    }

    // Update is called once per frame
    void Update()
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
                if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos))
                {
                    // Ignores touches while a jump is in progress, so Wait cannot be started twice
                    // at once.
                    if (!spriteTouched)
                    {
                        spriteTouched = true;
                        animator.Play("RedFishJump");
                        StartCoroutine(Wait());
                    }
                }
            }
        }
    }

    /// <summary>
    /// The sound and the "RedFishNoJump" animation both start after the same 4 s delay. Clearing
    /// spriteTouched last re-enables touches.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(4f);
        GetComponent<AudioSource>().Play();
        animator.Play("RedFishNoJump");
        spriteTouched = false;
    }
}
