/*
 * Moves a squirrel that wanders on its own until the player drags it with a finger. Update calls
 * checktouch first and CheckIfReach second. It then either freezes physics while the squirrel is
 * held, or counts down an idle timer that rolls a random jump or walk and pushes the Rigidbody2D
 * for a short window. A hit on an "Enemy" hides the squirrel, plays the death sound and loads
 * "Lost" after four seconds. Eating "Food" adds one to the score and bar objects found by name and
 * shows the acorn for two seconds. The touched flag and fingerID link the touch handling to the
 * movement logic.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SquirrelControl : MonoBehaviour {

	public GameObject loading;
	public GameObject acorn;
	public GameObject deadSquirrel;


	private float jumpTimer;
	private Vector2 jump;
	/// <summary>
	/// Jump forces lean sideways with a strong upward push and are applied for 0.5 s.
	/// </summary>
	private Vector2 jumpR = new Vector2 (750, 3000);
	private Vector2 jumpL = new Vector2 (-750, 3000);

	private float walkTimer;
	private Vector2 walk;
	/// <summary>
	/// Walk forces are purely horizontal and are applied for 1 s.
	/// </summary>
	private Vector2 walkR = new Vector2 (1500, 0);
	private Vector2 walkL = new Vector2 (-1500, 0);

	/// <summary>
	/// Seconds before the next idle move may be rolled; starting at 3 delays the first move by at
	/// least three seconds.
	/// </summary>
	private float movingTimer = 3f;

	private bool touched;

	/// <summary>
	/// -100 means no finger is holding the squirrel.
	/// </summary>
	private int fingerID = -100;

	// Use this for initialization
	void Start () {
		touched = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		checktouch ();
		CheckIfReach ();

		// While held, the body is kinematic, so gravity and forces don't move it. The timers end
		// at 0, so after release movingTimer goes negative on the next frame and a new move can be
		// rolled at once.
		if (touched) {
			GetComponent<Rigidbody2D>().isKinematic = true;
			movingTimer = 2f;
			movingTimer = 0f;
			jumpTimer = 0f;
		} else if(!touched) {
			movingTimer -= Time.deltaTime;
			// Random.Range with ints excludes the maximum, so (1,3) yields 1 or 2: a 50% chance
			// per frame. A failed roll leaves the timer negative, so it retries next frame.
			if (movingTimer < 0 && Random.Range (1, 3) == 1) {
				movingTimer = 5f;
			
				// Yields 1 to 4: cases 1 and 2 are jumps, cases 3 and 4 are walks.
				int randomNumber = Random.Range (1, 5);
			
				if (randomNumber == 1) {
					jumpTimer = 0.5f;

					// Case 1 goes right unless x > 90, and case 2 goes left unless x < -90,
					// keeping moves away from the edges. A 180-degree Y rotation makes the
					// squirrel face left.
					if (transform.position.x > 90)
					{
						jump = jumpL;
						transform.rotation = Quaternion.Euler(0, 180, 0);
					}
					else
					{
						jump = jumpR;
						transform.rotation = Quaternion.Euler(0, 0, 0);
					}

				} else if (randomNumber == 2) {
					jumpTimer = 0.5f;

					if (transform.position.x < -90)
					{
						jump = jumpR;
						transform.rotation = Quaternion.Euler(0, 0, 0);
					}
					else
					{
						jump = jumpL;
						transform.rotation = Quaternion.Euler(0, 180, 0);
					}
				
				} else if (randomNumber == 3) {
					walkTimer = 1f;

					if (transform.position.x > 90)
					{
						walk = walkL;
						transform.rotation = Quaternion.Euler(0, 180, 0);
					}
					else
					{
						walk = walkR;
						transform.rotation = Quaternion.Euler(0, 0, 0);
					}
				
				} else if (randomNumber == 4) {
					walkTimer = 1f;

					if (transform.position.x < -90)
					{
						walk = walkR;
						transform.rotation = Quaternion.Euler(0, 0, 0);
					}
					else
					{
						walk = walkL;
						transform.rotation = Quaternion.Euler(0, 180, 0);
					}
				}
			}

			jumpTimer -= Time.deltaTime;
			walkTimer -= Time.deltaTime;
		
			// The force is scaled by deltaTime each frame, so the values applied over a window add
			// up to about vector times duration. For a jump that is 3000 * 0.5 = 1500 upward.
			if (jumpTimer > 0) {
				GetComponent<Rigidbody2D> ().AddForce (jump * Time.deltaTime);
			}
		
			if (walkTimer > 0) {
				GetComponent<Rigidbody2D> ().AddForce (walk * Time.deltaTime);
			}
		}


	}

	/// <summary>
	/// The two tag checks are independent ifs, not else-if.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision) {
		if (collision.gameObject.tag == "Enemy") {
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			foreach (Renderer r in renderers)
				r.enabled = false;

			// Turning off the BoxCollider2D keeps the hidden squirrel from colliding again during
			// the four-second wait.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;

			deadSquirrel.SetActive (true);
			deadSquirrel.GetComponent<AudioSource>().Play();

			StartCoroutine (Lost ());
		}

		if (collision.gameObject.tag == "Food") {
			// GameObject.Find needs objects named exactly "UpdatedFoodScore" and "FoodBar" in the
			// scene.
			FoodScore fs = GameObject.Find ("UpdatedFoodScore").GetComponent<FoodScore> ();
			fs.AddOne ();
			GameObject.Find ("FoodBar").GetComponent<FoodBar> ().AddOne ();

			acorn.SetActive (true);
			GetComponent<AudioSource>().Play();
			StartCoroutine (EatAcorn ());
		}
	}

	/// <summary>
	/// Waits four seconds, then enables LoadingScreen on the loading object and switches to "Lost".
	/// </summary>
	IEnumerator Lost() {
		yield return new WaitForSeconds (4);

		LoadingScreen loadingScreen = loading.GetComponent<LoadingScreen>();
		loadingScreen.enabled = true;
		Application.LoadLevel ("Lost");
	}

	/// <summary>
	/// Each eaten acorn starts its own coroutine, so an earlier one can hide the acorn shown by a
	/// later bite.
	/// </summary>
	IEnumerator EatAcorn() {
		yield return new WaitForSeconds (2);
		acorn.SetActive (false);
	}
		

	/// <summary>
	/// A Began touch that hits this collider starts a hold and stores its fingerId. Moved events of
	/// that finger drag the squirrel, and Ended or Canceled events of that finger release it. Other
	/// fingers are ignored during a hold.
	/// </summary>
	void checktouch()
	{
		foreach (Touch touch1 in Input.touches)
		{
			Debug.Log(touch1.fingerId);
			if (touch1.phase == TouchPhase.Began && touched == false)
			{
				Ray ray;
				RaycastHit2D hit;
				ray = Camera.main.ScreenPointToRay(touch1.position);
				hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);

				// Matching is by name, so any hit collider whose name equals this object's
				// collider name starts a hold.
				if (hit.collider != null && hit.collider.name == GetComponent<Collider2D>().name)
				{
					touched = true;
					transform.eulerAngles = Vector3.zero;
					// Clearing velocity stops momentum on grab, and Update makes the body
					// kinematic later in the same frame.
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;

					fingerID = touch1.fingerId;

					Debug.Log("touched");
				}

			}
			else if (touched == true && touch1.phase == TouchPhase.Moved)
			{
				if (touch1.fingerId == fingerID)
				{
					// Rescales the finger's motion from the touch's time step to this frame's. If
					// touch.deltaTime is 0, the ratio becomes NaN or infinity and falls back to 1.
					// Example: 0.033 / 0.016 = 2.06, so a 10-pixel move translates 10 * 2.06 * 0.3
					// ≈ 6.2 units.
					float ratio = Time.deltaTime / touch1.deltaTime;
					if (float.IsNaN(ratio) || float.IsInfinity(ratio))
					{
						ratio = 1;
					}

					transform.Translate(touch1.deltaPosition.x * ratio * 0.3f, touch1.deltaPosition.y * ratio * 0.3f, 0);
					transform.eulerAngles = Vector3.zero;

				}

			}
			else if (touched == true && (touch1.phase == TouchPhase.Ended || touch1.phase == TouchPhase.Canceled))
			{

				if (touch1.fingerId == fingerID)
				{
					// Release hands the body back to physics and clears the stored finger.
					touched = false;
					fingerID = -100;
					GetComponent<Rigidbody2D>().isKinematic = false;
				}

			}

		} 

	}

	void CheckIfReach()
	{
		// Allowed area is x from -150 to 150 and y from -110 to 130. Outside it, the squirrel is
		// placed at (0, -70) with its rotation cleared.
		if (transform.position.x > 150 || transform.position.x < -150 || transform.position.y < -110 || transform.position.y > 130)
		{
			transform.eulerAngles = Vector3.zero;
			transform.position = new Vector3(0, -70, 0);
		}
	}

}
