/*
 * On each new touch over this sprite's collider, plays a sound and spawns the current prefab at
 * the touch point, 2 units from the camera. It then advances a shared index, shows the next
 * shape's sprite and names the copy with shapeName plus a running number.
 */
using UnityEngine;

public class CastleCreateButton : MonoBehaviour
{
	public GameObject[] MyObjects;
	public Sprite[] MySprites;
	GameObject cameraGeneral;
	SpriteRenderer myRenderer;
	public string shapeName;
	/// <summary>
	/// Index into both MyObjects and MySprites, cycling 0 to 5, so each array needs six entries.
	/// </summary>
	private int squareCreated;
	/// <summary>
	/// Starts at 1, so names end in 1, 2, 3 and so on.
	/// </summary>
	private int squareName = 1;
	
	// Use this for initialization
	void Start()
	{
		cameraGeneral= GameObject.Find("Main Camera");
        myRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update()
	{
		checktouch();
	}
	
	void checktouch()
	{
		
		foreach (Touch touch in Input.touches)
		{
			// Touchped
			if(touch.phase == TouchPhase.Began){
				Vector3 mouseCastPosition= Camera.main.ScreenToWorldPoint (touch.position);
				Vector2 mouseClickPos = new Vector2(mouseCastPosition.x, mouseCastPosition.y);
				// Colision with the object
				if (gameObject.GetComponent<Collider2D>() == Physics2D.OverlapPoint(mouseClickPos))
				{			
				// Button sound
				GetComponent<AudioSource>().Play();
					// Create objects varing the shape
					GameObject newShape;					
					Vector3 objectPos = cameraGeneral.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 2.0f));
					newShape= Instantiate(MyObjects[squareCreated] , objectPos , MyObjects[squareCreated].transform.rotation) as GameObject;
					// The index steps from 5 to 6, then wraps to 0: 4→5, 5→0.
					if(squareCreated<6){
                        squareCreated++;
                    }
                    if(squareCreated == 6){
                        squareCreated=0;
					}
                     // Change the sprite
                     myRenderer.sprite = MySprites[squareCreated];
					// Rename object
                     newShape.name = shapeName + squareName;
					squareName++;
				
					
				}
				
			}
				}
	}
}
