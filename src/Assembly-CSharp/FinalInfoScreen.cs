/*
 * Shows the end-of-level screen with immediate-mode GUI. A background-texture button reloads the
 * level map when clicked, and labels show a fixed congratulation, a subheading, and the
 * information and informationStars texts. Those last two are drawn into the same rectangle, so
 * they overlap.
 */
using UnityEngine;

public class FinalInfoScreenEND : MonoBehaviour
{
    public GUISkin customSkin;
    public Texture2D backgroundTexture;

    public string information;
    public string informationStars;

    private GameObject loading;

    void Start()
    {
        loading = GameObject.FindGameObjectWithTag("loading");
    }

    void OnGUI()
    {
        GUI.skin = customSkin;
        GUI.depth = -5;

        if (GUI.Button(new Rect(0 ,0, Screen.width, Screen.width), backgroundTexture))
        {
            // The object tagged loading that Start found must carry a LoadingScreen; it is
            // switched on before the level map starts loading.
            LoadingScreen load = loading.GetComponent<LoadingScreen>();
            load.enabled = true;
            Application.LoadLevel("LevelMap");
        }

        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        // Font sizes are fractions of the screen height, truncated to int. At 1080 pixels tall the
        // heading is 86, the subheading 70 and the body text 54.
        GUI.skin.label.fontSize = (int)(Screen.height * 0.08f);
        GUI.Label(new Rect(Screen.width*0.1f, Screen.height * 0.15f, Screen.width * 0.8f, Screen.height * 0.1f), "WELL DONE! GREAT JOB!!!");
        GUI.skin.label.fontSize = (int)(Screen.height * 0.065f);
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.1f), "Did you know?");
        GUI.skin.label.alignment = TextAnchor.UpperLeft;
        GUI.skin.label.fontSize = (int)(Screen.height * 0.05f);
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.45f, Screen.width * 0.8f, Screen.height * 0.65f), information);
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.45f, Screen.width * 0.8f, Screen.height * 0.65f), informationStars);
    }
}
