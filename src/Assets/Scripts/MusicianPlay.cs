/*
 * Every six seconds, for up to four rounds, plays the attached audio source and spawns copies of
 * three note prefabs at the prefabs' own positions and rotations.
 */
using UnityEngine;

public class MusicianPlay : MonoBehaviour {

    /// <summary>
    /// Holds the next name for a spawned note, so the four rounds are named 1 to 12.
    /// </summary>
    private int noteName = 1;
    /// <summary>
    /// Counts completed rounds. Once it reaches 4, Update stops spawning.
    /// </summary>
    private int noteTurn = 0;
    private float timeFromNotes = 0f;
    public GameObject notePrefrab1;
    public GameObject notePrefrab2;
    public GameObject notePrefrab3;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        timeFromNotes = timeFromNotes + Time.deltaTime;

        // The timer resets only when a round fires, so rounds come at about 6, 12, 18 and 24
        // seconds.
        if (timeFromNotes >= 6 && noteTurn < 4)
        {
            noteTurn = noteTurn + 1;
            timeFromNotes = 0;
            createNotes();
        }
	}

    void createNotes()
    {
        GetComponent<AudioSource>().Play();
        GameObject note1 = Instantiate(notePrefrab1, notePrefrab1.transform.position, notePrefrab1.transform.rotation) as GameObject;
        note1.name = noteName.ToString();
        noteName = noteName + 1;
        
        GameObject note2 = Instantiate(notePrefrab2, notePrefrab2.transform.position, notePrefrab2.transform.rotation) as GameObject;
        note2.name = noteName.ToString();
        noteName = noteName + 1;
        
        GameObject note3 = Instantiate(notePrefrab3, notePrefrab3.transform.position, notePrefrab3.transform.rotation) as GameObject;
        note3.name = noteName.ToString();
        noteName = noteName + 1;
    }
}
