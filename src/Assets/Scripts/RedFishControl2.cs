/*
 * Switches a fish between jumping and swimming on successive touches by setting Animator bool
 * parameters. A ray from the camera decides whether the touch hit this fish. After a touch,
 * further touches are ignored until StopFish clears both parameters and spriteTouched. Splash
 * plays the attached sound.
 */
using UnityEngine;

public class RedFishControl2 : MonoBehaviour {
    
    protected Animator animator;
    private bool spriteTouched = false;
    private bool jump = true;

	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
        animator.Play("RedFishSwim2Jump");
		animator.SetBool ("jump", false);
		animator.SetBool ("swim", false);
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
				Ray ray = Camera.main.ScreenPointToRay (t.position);
				// GetRayIntersection returns the first 2D collider the ray hits. The hit is
				// compared by name, so any collider with this collider's name also counts.
				RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
				if (hit.collider != null && hit.collider.name == GetComponent<Collider2D>().name) 
				{
                    if (!spriteTouched)
                    {
                        spriteTouched = true;
                        // jump alternates, so the first touch sets "jump", the second sets "swim",
                        // the third sets "jump" again, and so on.
                        if (jump)
                        {
							animator.SetBool ("jump", true);
							jump = false;
                        }
                        else if (!jump)
                        {
							animator.SetBool ("swim", true);
							jump = true;
                        }
                    }
                }
            }
        }
    }

	/// <summary>
	/// The only place spriteTouched is reset, so touches stay blocked until this runs.
	/// </summary>
	void StopFish()
	{
		animator.SetBool ("jump", false);
		animator.SetBool ("swim", false);
		spriteTouched = false;
	}

	void Splash()
	{
		GetComponent<AudioSource>().Play();
	}
}
