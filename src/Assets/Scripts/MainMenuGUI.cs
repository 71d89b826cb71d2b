/*
 * Draws a main menu that scrolls sideways across six panels, each one screen-height square. Each
 * panel has a picture button and a transparent button over the picture's upper part, and that
 * button enables the attached LoadingScreen and loads a scene. Update turns touch drags into
 * horizontal scrolling and handles the Escape key. OnGUI passes the same scrollPosition into
 * GUI.BeginScrollView and stores the result, so touch scrolling and the scroll view share one
 * offset.
 */
using UnityEngine;

public class MainMenuGUI : MonoBehaviour
{   
	public Texture2D p1;
    public Texture2D p2;
    public Texture2D p3;
    public Texture2D p4;
    public Texture2D p5;
    public Texture2D p6;
    public GUISkin customSkin;
    public Texture2D background;
    /// <summary>
    /// Horizontal scroll offset in pixels. Update writes it from touches, and OnGUI both reads and
    /// overwrites it each GUI pass.
    /// </summary>
    public Vector2 scrollPosition = Vector2.zero;

    void Update()
    {
        foreach (Touch t in Input.touches)
        {
            // Divides frame time by touch time so the scroll keeps up with the finger when touches
            // report at a different rate than frames. For example, a 0.032 s frame over a 0.016 s
            // touch interval gives 2, which doubles the drag distance.
            float frameDifferance = Time.deltaTime / t.deltaTime;

            // A touch with zero deltaTime gives infinity, or NaN when the frame time is also zero,
            // which would corrupt scrollPosition. A factor of 1 uses the raw drag instead.
            if (float.IsNaN(frameDifferance) || float.IsInfinity(frameDifferance))
            {
                frameDifferance = 1f;
            }

            // Subtracts the drag, scaled by a fixed gain of 1.3, so a finger moving left raises x
            // and reveals panels further right.
            scrollPosition.x -= t.deltaPosition.x * frameDifferance * 1.3f;
        }

        // Escape goes back to the StartScreen scene, with the loading screen enabled first so it
        // shows during the load.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
            loadingScreen.enabled = true;
            Application.LoadLevel ("StartScreen");
        }
    }

    void OnGUI()
    {
        GUI.skin = customSkin;

        // In IMGUI, lower depth values draw on top, so GUI scripts using depth 1 appear above this
        // menu.
        GUI.depth = 2;

        // The view is the whole screen, and the content is 5.5 screen heights wide. On a
        // 1080-pixel-tall screen that is 5940 pixels of scrollable width.
        scrollPosition = GUI.BeginScrollView(new Rect (0, 0, Screen.width, Screen.height), scrollPosition, new Rect (0, 0, Screen.height * 5.5f, Screen.height));
       
        // The background is drawn as one square per panel: this one at x = 0, then five more in
        // the loop at 1 to 5 heights.
        GUI.DrawTexture(new Rect(0, 0, Screen.height, Screen.height), background);

        for(int i = 1; i<6; i++)
        {
            GUI.DrawTexture(new Rect(Screen.height*i, 0, Screen.height, Screen.height), background); 
        }
        
        // This button has the same left edge as the picture button below and covers the top 60% of
        // the first panel. Because it is declared first, it takes taps in that area, and taps
        // lower down reach the picture button.
        if (GUI.Button(new Rect (Screen.height*0.1f, Screen.height*0.0f, Screen.height*0.9f, Screen.height*0.6f), string.Empty))
        {
            LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
            loadingScreen.enabled = true;
            Application.LoadLevel ("DaliPaintingMenu");
        }

		// The picture for the first panel, 0.9 heights square. It is declared after the
		// transparent button so it renders over it.
		if (GUI.Button(new Rect (Screen.height*0.1f, Screen.height*0.0f, Screen.height*0.9f, Screen.height*0.9f), p1))
		{
			
		}

        // The second panel repeats the first layout shifted right by one screen height (1.1 = 1 +
        // 0.1 margin).
        if (GUI.Button(new Rect (Screen.height*1.1f, Screen.height*0.0f, Screen.height*0.9f, Screen.height*0.6f), string.Empty))
        {

            LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
            loadingScreen.enabled = true;

            Application.LoadLevel ("StarryNight");
        }

        if (GUI.Button(new Rect (Screen.height*1.1f, Screen.height*0.0f, Screen.height*0.9f, Screen.height*0.9f), p2))
        {
            
        }

        // The third panel uses a smaller picture: it is 0.8 heights square and inset 0.05 from the
        // left and top, and the tap area covers its upper 0.55.
        if (GUI.Button(new Rect (Screen.height*2.05f, Screen.height*0.05f, Screen.height*0.8f, Screen.height*0.55f), string.Empty))
        {
            LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
            loadingScreen.enabled = true;
            Application.LoadLevel ("Lilly");
        }

		if (GUI.Button(new Rect (Screen.height*2.05f, Screen.height*0.05f, Screen.height*0.8f, Screen.height*0.8f), p3))
		{
			
		}

        // The fourth panel's picture is 0.7 heights square starting at x = 2.95 heights, with a
        // 0.45-height tap area.
        if (GUI.Button(new Rect (Screen.height*2.95f, Screen.height*0.1f, Screen.height*0.7f, Screen.height*0.45f), string.Empty))
        {
            LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
            loadingScreen.enabled = true;
            Application.LoadLevel ("Dancer");
        }

		if (GUI.Button(new Rect (Screen.height*2.95f, Screen.height*0.1f, Screen.height*0.7f, Screen.height*0.7f), p4))
		{
			
		}

		if (GUI.Button(new Rect (Screen.height*3.75f, Screen.height*0.1f, Screen.height*0.7f, Screen.height*0.45f), string.Empty))
		{
			LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
			loadingScreen.enabled = true;
			Application.LoadLevel ("Castle");
		}

		if (GUI.Button(new Rect (Screen.height*3.75f, Screen.height*0.1f, Screen.height*0.7f, Screen.height*0.7f), p5))
		{
			
		}

		// The last panel ends at 4.55 + 0.9 = 5.45 heights, just inside the 5.5-height content
		// width set for the scroll view.
		if (GUI.Button(new Rect (Screen.height*4.55f, Screen.height*0.0f, Screen.height*0.9f, Screen.height*0.6f), string.Empty))
		{
			LoadingScreen loadingScreen = GetComponent<LoadingScreen>();
			loadingScreen.enabled = true;
			Application.LoadLevel ("Memory");
		}

		if (GUI.Button(new Rect (Screen.height*4.55f, Screen.height*0.0f, Screen.height*0.9f, Screen.height*0.9f), p6))
		{
			
		}

        // Closes the scroll view opened by BeginScrollView; every Begin needs a matching End in
        // the same OnGUI pass.
        GUI.EndScrollView();
    }
}
