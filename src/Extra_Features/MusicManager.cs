using UnityEngine;
// Manages the music when scene changes only if the scene is from diferent music categories
public class MusicManager : MonoBehaviour
{
	
	public AudioClip newMusic;
	
	/// <summary>
	/// Needs an object named GameMusic with an AudioSource. The clip restarts only when it differs,
	/// so scenes sharing a track play on without a break.
	/// </summary>
	void Awake()
	{
		GameObject gameMusic = GameObject.Find("GameMusic");
		
		if (gameMusic.GetComponent<AudioSource>().clip != newMusic)
		{
			gameMusic.GetComponent<AudioSource>().clip = newMusic;
			gameMusic.GetComponent<AudioSource>().Play();
		}
	}
	
}
