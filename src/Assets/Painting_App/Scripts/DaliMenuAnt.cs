using UnityEngine;
using System.Collections;

public class DaliMenuAnt : MonoBehaviour 
{
	protected Animator animator;							//Create animator
	private bool spriteTouched;								//Used to disable double touch
	public string nameAnimationStart;						//String of animation name called
	public string nameAnimationStop;						//String of animation name
	public float animationSeconds;							//How long the animation takes in seconds
	public GameObject ant;									//Gameobject ant

	
	// Use this for initialization
	void Start () 
	{
		animator = GetComponent <Animator>();				//Set componetn animator

	}
	
	// Update is called once per frame
	void Update () 
	{
		checktouch ();										//Check for touch
	}	

	void checktouch()																	//Check for mouse button click
	{ 
		foreach (Touch touch in Input.touches) 
		{
			if (touch.phase == TouchPhase.Began)										//If there is a touch began phase (Press down with mouse or press down with finger (tap))
			{
				Vector3 p = Camera.main.ScreenToWorldPoint(touch.position);	//Set where the 2d hit point is
				Vector2 p2 = new Vector2(p.x, p.y);										//Set vector 2 as point

			
				// This only counts when OverlapPoint returns this object's collider; where 2D
				// colliders overlap, it may return a different one.
				if(GetComponent <Collider2D>() == Physics2D.OverlapPoint(p2) && spriteTouched == false)		//If the sprite is touched and spritetouched is false (so it cant be touched multiple times)
				{
					spriteTouched = true;												//Sprite touched is true, so no more new touches can happen
	
					// Once spriteTouched is set, further taps are ignored until Wait clears it
					// after animationSeconds.
					animator.Play (nameAnimationStart);									//Play animation
					ant.SetActive (true);												//Show Ant gameobject
	
					StartCoroutine (Wait ());											//Start coroutine resetting sprite touched so it can be touched again
				}					
			}
		}
	}
	
	/// <summary>
	/// animationSeconds should match the start animation's length; the ant is shown only for that
	/// time.
	/// </summary>
	IEnumerator Wait ()																//Reset sprite touched, so it can be clicked again in case a child want to play it another time
	{
		yield return new WaitForSeconds (animationSeconds);							//Wait for animation amount of seconds

		animator.Play (nameAnimationStop);											//Play stop animation
		spriteTouched = false;														//Sprite touched = false so again a new touch can happen
		ant.SetActive (false);														//Disable ant GameObject
	}
}
