/*
 * Makes a tapped block vanish and reports it. The tap disables the collider and sprite at once,
 * and Update starts a single coroutine that plays a sound, waits two seconds, calls BlockDestroy
 * on the "BlocksGameDestroy" object and destroys the block.
 */
using UnityEngine;
using System.Collections;

public class CastleDestroyBlock : MonoBehaviour
{
	GameObject blocksCounter;
	private bool touched;
	/// <summary>
	/// Ensures the coroutine starts only once after the tap.
	/// </summary>
	private bool dead;
	public AudioSource audioDestroy;	
	
	// Use this for initialization
	void Start()
	{
		blocksCounter = GameObject.Find("BlocksGameDestroy");
	}
	
	// Update is called once per frame
	void Update()
	{
		CastleGameDestroy counter = blocksCounter.GetComponent<CastleGameDestroy>();
		if(!touched){
			checktouch();
		}
		if(touched && !dead){
			dead=true;
			StartCoroutine(Suicide(counter));		
		}
	}
	
	void checktouch(){
		foreach (Touch touch in Input.touches)
		{
			// Touchped
			if(touch.phase == TouchPhase.Began){
				// Calculate raycast on collider detection
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
				// Matches by name, so any hit collider that shares this collider's name counts.
				if(hit.collider !=null && hit.collider.name == GetComponent<Collider2D>().name){
					GetComponent<Collider2D>().enabled=false;
					SpriteRenderer _renderer = GetComponent<SpriteRenderer>();
            		_renderer.enabled = false;
					touched=true;							
				}	
			}				
			
		}
	}
	
	// Destruction sound, then remove the block
	IEnumerator Suicide(CastleGameDestroy destroyBlock) {
		audioDestroy.Play();
		
		yield return new WaitForSeconds(2);
		
		destroyBlock.BlockDestroy();
		Destroy(gameObject);
	}
}
