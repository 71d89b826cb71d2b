using UnityEngine;

// Shows the help canvas on its object while the script is enabled (HelpPage enables it after the last page).
public class CanvasHelpUI : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		GetComponent<Canvas>().enabled = true;
	}
}
