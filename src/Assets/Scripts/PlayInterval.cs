/*
 * Plays one clip without looping: first at three seconds of game time, then again wait seconds
 * after each play.
 */
using UnityEngine;

public class PlayInterval : MonoBehaviour {

    public float wait;
    public AudioClip sound;
    public float volumeZeroToOne;

    private float totalWait = 3f;

    void Awake()
    {
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().clip = sound;
        GetComponent<AudioSource>().volume = volumeZeroToOne;
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        if (Time.time >= totalWait)
        {
            // The next play time is measured from the current frame, so a wait of 0 restarts the
            // clip every frame.
            totalWait = Time.time + wait;
            GetComponent<AudioSource>().Play();
        }
	}
}
