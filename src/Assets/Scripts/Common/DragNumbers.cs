/*
 * Counts which numbered clone is expected next and runs a reward sequence once twelve have been
 * added. ProvideNumberToDrag names the expected clone. AddNumber advances the count, plays a sound
 * and starts WaitParticle, which spawns a particle burst. When the count reaches 13, Update
 * destroys DropletN and dims bigLight every frame.
 */
using UnityEngine;
using System.Collections;

public class DragNumbers : MonoBehaviour {

	private string nameNumberToDrag;
	private int numberToDrag=1;
	public GameObject bigLight;
	public GameObject particlePrefab;
	GameObject particleInstance;
	public AudioClip Brilliant;
	public GameObject stars;
	private bool playOnce=true;
	protected Animator animatorStars;
	// Use this for initialization
	void	Start () {
		animatorStars=stars.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(numberToDrag==13){
			Destroy(GameObject.Find("DropletN"));
			bigLight.GetComponent<Light>().intensity-=0.2f*Time.deltaTime;
		}
	}
	
	public string	ProvideNumberToDrag(){
		// For numberToDrag 4 this gives "N4(Clone)", the name Unity gives an instance of a prefab
		// named N4.
		nameNumberToDrag="N"+numberToDrag.ToString()+"(Clone)";
		return nameNumberToDrag;
		}
	
	public void		AddNumber(){
		numberToDrag++;
		GetComponent<AudioSource>().Play();
		StartCoroutine(WaitParticle(6f));
	}
	IEnumerator WaitParticle(float waitTime){
		// Captures the count so that after the wait this call uses its own value, not a later one.
		// Below 13, an object named ParticleClock(Clone) is destroyed. At 13, four more bursts
		// spawn and Brilliant plays once. Two seconds later the stars show, and six seconds after
		// that the menu scene loads.
		int numberAdded=numberToDrag;
		particleInstance=Instantiate(particlePrefab, particlePrefab.transform.position, particlePrefab.transform.rotation) as GameObject;
		yield return new WaitForSeconds(waitTime);
		if(numberAdded<13){
			Destroy(GameObject.Find("ParticleClock(Clone)"));
		}else if(numberAdded==13){
			particleInstance=Instantiate(particlePrefab, particlePrefab.transform.position, particlePrefab.transform.rotation) as GameObject;
			particleInstance=Instantiate(particlePrefab, particlePrefab.transform.position, particlePrefab.transform.rotation) as GameObject;
			particleInstance=Instantiate(particlePrefab, particlePrefab.transform.position, particlePrefab.transform.rotation) as GameObject;
			particleInstance=Instantiate(particlePrefab, particlePrefab.transform.position, particlePrefab.transform.rotation) as GameObject;
			if(playOnce){
				playOnce=false;
				GetComponent<AudioSource>().clip=Brilliant;
				GetComponent<AudioSource>().Play();}
			yield return new WaitForSeconds(2f);
			stars.SetActive(true);
			stars.GetComponent<AudioSource>().Play();
			animatorStars.Play("stars");
			yield return new WaitForSeconds(6f);
			LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
			loadingScreen.enabled = true;
			Application.LoadLevel("DaliPaintingMenu"); 
		}
		}
}
