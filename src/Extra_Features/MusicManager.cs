using UnityEngine;
// Manages the music when scene changes only if the scene is from diferent music categories
public class MusicManager : MonoBehaviour
{
	
	public AudioClip newMusic;
	
	void Awake()
	{
		GameObject GO = GameObject.Find("GameMusic");
		
		if (GO.GetComponent<AudioSource>().clip != newMusic)
		{
			GO.GetComponent<AudioSource>().clip = newMusic;
			GO.GetComponent<AudioSource>().Play();
		}
	}
	
}
