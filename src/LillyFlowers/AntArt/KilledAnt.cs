using UnityEngine;

/// <summary>
/// Ant that glides and shrinks toward (58, 2, 17). Once within 1 unit on every axis it wanders
/// inside a small box.
/// </summary>
public class KilledAnt : MonoBehaviour {

	Vector3 newPosition = new Vector3(58, 2, 17);
	Vector3 newScale = new Vector3(0.35f,0.35f,0.35f);
	
	private bool inClock;
	
	//Moving variables
	private float tChange;
	private float randomX;
	private float randomZ;
	private float maxX = 65;
	private float minX = 51;
	private float maxZ = 22;
	private float minZ = 10;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The box is ±1 around newPosition with bounds excluded. inClock is never reset, so
		// wandering continues after that.
		if(transform.position.x < 59){
			if(transform.position.x > 57){
				if(transform.position.z < 18){
					if(transform.position.z > 16){
						if(transform.position.y > 1){
							if(transform.position.y < 3){
								inClock = true;
							}
						}
					}
				}
			}
		}
		
		if(!inClock){
			// Each frame closes 0.5 × deltaTime of the remaining gap. At 60 fps that is about
			// 0.8%, so it only nears the point, but it still enters the ±1 box.
			transform.position = Vector3.Lerp(transform.position, newPosition, 0.5f * Time.deltaTime);
			transform.localScale = Vector3.Lerp(transform.localScale, newScale, 0.5f * Time.deltaTime);
		}
		else{
			RandomMove();
		}
	}		


	void RandomMove(){
		
		// y is pinned to 2 every frame.
		Vector3 positionCorrected = new Vector3(transform.position.x, 2f, transform.position.z);
		transform.position = positionCorrected;
		
		//Asegura que el personaje permanecera siempre vertical
		Quaternion targetRotation = Quaternion.Euler(0f, transform.eulerAngles.y, 0f);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.time);
		
		//Si el tiempo actual es mayo que el tiempo para el cambio, asigna nuevos valores a los vectores y calcula el nuevo tiempo para el cambio
		if (Time.time >= tChange) 
		{
			randomX = Random.Range(-2f, 2f);
			randomZ = Random.Range(-2f, 2f);
			
			//Nuevo tiempo par el cambio 
			tChange = Time.time + Random.Range(0.5f, 1.5f);
		}

		//vector de movimiento aleatorio x, y, z
		Vector3 directionToMove = new Vector3(randomX, transform.position.y, randomZ);
		
		//Traslada el caracter el nuevo destino con respecto a su posicion actual
		transform.Translate(directionToMove*0.5f*Time.deltaTime);
		
		// Heading flips at x 51 to 65 and z 10 to 22.
		if(transform.position.x >= maxX || transform.position.x <= minX){
			randomX = randomX*-1;
		}
		
		if(transform.position.z >= maxZ || transform.position.z <= minZ){
			randomZ = randomZ*-1;
		}
	}
}
