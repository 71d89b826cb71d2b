/*
 * Moves a rigidbody ant over a bounded ground area on each physics step, with behaviour chosen by
 * height. Between y -1 and 10, an ant at x 20 or more walks toward negative x. Otherwise it draws
 * a new horizontal heading every 2 to 3 seconds, walks along it, is pushed back at the X/Z
 * borders, and below y 4 it occasionally spawns an eaten-region prefab. Below y -1 it is moved
 * back to antStart.
 */
using System;
using UnityEngine;

public class AntMove : MonoBehaviour {
	public float speedRotate = 0.0f;
	public float  speedMove=1.0f;
	private float randomX=0.0f;
	private float randomZ=0.0f;
	private Vector3 randomDirection;
	private float tChange =0.0f;
	/// <summary>
	/// Reset position used once the ant falls below y -1.
	/// </summary>
	private Vector3 antStart = new Vector3(10.0f, 20.0f, 10.0f);
	
	/// <summary>
	/// Walk limits: X from -60 to 20, where ReachBorder acts from 19, and Z from -40 to 35.
	/// </summary>
	private float maxX =20.0f;
	private float minX =-60.0f;
	private float maxZ=35.0f;
	private float minZ=-40.0f;
	
	public GameObject regionEatenPrefab;
	private int randomEat;
	/// <summary>
	/// Caps spawned bites at 11, since counts 0 to 10 pass the test in AntEat.
	/// </summary>
	private int totalEaten;
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		if(transform.position.y<10.0f){
			if(transform.position.y>=-1.0f){				
				if(transform.position.x>=20.0f){
					GoX();
				}else{
					if(Time.time>=tChange){
						randomDirection = UpdateRandom();
						ForcePlanar();
						// tChange starts at 0, so the first step always draws a heading.
						tChange = Time.time + UnityEngine.Random.Range(2.0f, 3.0f);	
					}
					GoRandom(randomDirection);
					if(transform.position.y<4.0f){
						AntEat();
					}
					
				}
				
			}else if(transform.position.y<-1.0f){
				transform.position  = antStart;
			}
			
		}
		
	}
	
	// Back to the original point on X axis
	void GoX(){
		Quaternion targetRotation = Quaternion.LookRotation (Vector3.left , Vector3.up);
		transform.rotation=Quaternion.Slerp(transform.rotation , targetRotation , Time.time * speedRotate) ;
		GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + Vector3.left * Time.deltaTime * speedMove);
	}
	
	// Update random X and Z path
	Vector3 UpdateRandom(){
				randomX = UnityEngine.Random.Range(-1.0f, 1.0f);
				randomZ = UnityEngine.Random.Range(-1.0f, 1.0f);
				randomDirection= new Vector3(randomX, 0.0f, randomZ);
		
		return randomDirection;
	}
	
	// Force ant on the x and z axis (Y degree)
	void ForcePlanar(){
		// Zeroes pitch and roll and keeps only the yaw, so the ant stays upright.
		transform.eulerAngles= new Vector3 (0, transform.eulerAngles.y, 0);
	}
	
	// Force the ant to go rardom way
	void GoRandom(Vector3 randomDirection){
		
		Quaternion targetRotation = Quaternion.LookRotation (randomDirection);
		
		// Rejects headings whose yaw lies strictly between 90 and 180 degrees, which is positive x
		// with negative z; for example (0.5, 0, -0.5) gives 135 and is redrawn. The retry also
		// overwrites the stored heading, so later steps keep the accepted one.
		while(targetRotation.eulerAngles.y > 90.0f && targetRotation.eulerAngles.y < 180.0f){
			randomDirection = UpdateRandom();
			targetRotation = Quaternion.LookRotation (randomDirection);
		}
			
			// Components lie in [-1, 1], so the step length varies with each draw.
			GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + randomDirection * Time.deltaTime * speedMove);
			transform.rotation=Quaternion.Slerp(transform.rotation , targetRotation , Time.time * speedRotate*0.07f) ;
		
		ReachBorder();
	}
	
	// Check the imaginary border
	void ReachBorder(){
		// Each border adds a one-unit velocity change pointing back inside the area.
		if(transform.position.x>=maxX-1.0f){
			randomX = -2.0f;
			GetComponent<Rigidbody>().AddForce( -1.0f , 0.0f , 0.0f,  ForceMode.VelocityChange);
		} else if(transform.position.x<=minX){
			randomX = 2.0f;
			GetComponent<Rigidbody>().AddForce( 1.0f , 0.0f , 0.0f,  ForceMode.VelocityChange);
		}
		if(transform.position.z>=maxZ){
			GetComponent<Rigidbody>().AddForce( 0.0f , 0.0f , -1.0f,  ForceMode.VelocityChange);
			randomZ = -2.0f;
		}else if(transform.position.z<=minZ){
			GetComponent<Rigidbody>().AddForce( 0.0f , 0.0f , 1.0f,  ForceMode.VelocityChange);
			randomZ = 2.0f;
		}

	}
	
	void AntEat(){
		// The integer range excludes 200, so the values run 0 to 199, which gives a 1-in-200
		// chance per step.
		randomEat = UnityEngine.Random.Range(0, 200);
		if(randomEat==50){
			if(totalEaten<11){
				// The child named "Eaten" marks where the bite prefab appears.
				Transform biteSpawn = transform.Find("Eaten");
				Instantiate(regionEatenPrefab,biteSpawn.position, transform.rotation);
				totalEaten++;
			}
		}
	}
}
