/*
 * Exercises the docking level and its related screens. Each test builds a scene from the game
 * scripts inside Open's callback, then steps frames, touches and timed runs through Host. It
 * asserts on transforms, rigidbody state, interaction lines, scores, drawn images, saved
 * PlayerPrefs and the loaded scene. Level wires one ligand, six residues and an Interactions
 * object that carries FindInteraction, FindInteractionAA, FinalScore and an AudioSource used as
 * the bell. The helpers below Level look those objects up again by name or tag. Kit's constructor
 * resets Host and seeds it with 7 before every test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own scene; the class adds only scene builders and lookups to what Kit
/// gives.
/// </summary>
public class DockingTests : Kit
{
	// A ball of a colour (yellow, green, blue, red) on a ligand or residue, as tagged and layered in the levels.
	static GameObject Ball(GameObject parent, string colour, float x, float y)
	{
		// The name is parent name plus colour, so ALA1 gives ALA1yellow, while both yellow ligand
		// balls share the name Ligandyellow.
		GameObject ball = Make(parent.name + colour, x, y);
		ball.tag = colour + "ball";
		// Tag and layer both use colour + "ball"; the size-4 box makes each ball a collider of its
		// own.
		ball.layer = LayerMask.NameToLayer(colour + "ball");
		Box(ball, 4);
		// Parenting after Make keeps the world position given, so x and y are world coordinates
		// and each residue ball in Level sits exactly on its residue.
		ball.transform.parent = parent.transform;
		return ball;
	}

	static GameObject Residue(string name, float x, float y)
	{
		// Residues get the "aa" tag but no collider; only their balls are boxed, and
		// TouchingAResidueTriggerIsAClash adds a trigger box to one residue by hand.
		GameObject aa = Make(name, x, y);
		aa.tag = "aa";
		return aa;
	}

	static GameObject Line(string name, string tag)
	{
		// Instances carry the tag and a LineRenderer; Lines filters on the tags yellowInt and
		// interaction, so lines from the AA prefabs (yellowIntAA, interactionAA) never appear
		// there.
		return Host.Prefab(name, g => { g.tag = tag; Add<LineRenderer>(g); });
	}

	// A level: the ligand (yellow, blue, green and red balls), residues in reach of each, the interactions with
	// their line prefabs, the final score, the final info and the loading object.
	static GameObject Level(int scoreWin = 2, int star1 = 1, int star2 = 2, int star3 = 3)
	{
		Camera camera = MainCamera(true, 250);
		GameObject ligand = Make("Ligand");
		ligand.tag = "ligand";
		// The 30-unit box is what touches and clash triggers hit; gravity scale 0 keeps the
		// Rigidbody2D from falling between frames.
		Box(ligand, 30);
		Add<Rigidbody2D>(ligand).gravityScale = 0;
		Add<ligandControl>(ligand);
		// Each ligand ball has a residue ball 20 or 30 units away along x: yellow at 0 and ALA1 at
		// 20, blue at 100 and ASP2 red at 130, green at 200 and SER5 at 230, red at 300 and GLU3
		// red at 330. VAL4 and LEU6 are about 32 and 60 units from the yellow ball at the origin.
		Ball(ligand, "yellow", 0, 0);
		Ball(ligand, "yellow", -20, -20);
		Ball(ligand, "blue", 100, 0);
		Ball(ligand, "green", 200, 0);
		Ball(ligand, "red", 300, 0);
		Ball(Residue("ALA1", 20, 0), "yellow", 20, 0);
		Ball(Residue("VAL4", 20, 25), "yellow", 20, 25);
		Ball(Residue("ASP2", 130, 0), "red", 130, 0);
		Ball(Residue("SER5", 230, 0), "green", 230, 0);
		Ball(Residue("GLU3", 330, 0), "red", 330, 0);
		Ball(Residue("LEU6", -60, 0), "yellow", -60, 0);
		GameObject interactions = Make("Interactions");
		Add<AudioSource>(interactions);
		// Both finders and FinalScore share this object, so tests reach each one through
		// GameObject.Find("Interactions"); its AudioSource is the bell that
		// NoStarsWhileTouchingOrInAClashAndBellAtThree counts.
		FindInteraction find = Add<FindInteraction>(interactions);
		find.yellowLinePrefab = Line("YellowLine", "yellowInt");
		find.greenLinePrefab = Line("GreenLine", "interaction");
		find.blueredLinePrefab = Line("BlueRedLine", "interaction");
		find.blackLinePrefab = Line("BlackLine", "interaction");
		FindInteractionAA findAA = Add<FindInteractionAA>(interactions);
		findAA.yellowLinePrefab = Line("YellowLineAA", "yellowIntAA");
		// The three non-yellow AA prefabs are one shared prefab.
		findAA.greenLinePrefab = findAA.blueredLinePrefab = findAA.blackLinePrefab = Line("LineAA", "interactionAA");
		FinalScore final = Add<FinalScore>(interactions);
		// With the defaults, the win score of 2 equals the score that the full set of lines
		// reaches in Interactions.
		final.scoreWin = scoreWin; final.star1score = star1; final.star2score = star2; final.star3score = star3;
		GameObject info = Make("Info");
		info.tag = "info";
		// Canvas and FinalInfoScreenEND start disabled; StarsAndWin checks that pressing
		// yellowArrow enables both.
		Add<Canvas>(info, false);
		Add<FinalInfoScreenEND>(info, false);
		GameObject loading = Make("Loading");
		loading.tag = "loading";
		// StarsAndWin checks that nothing tagged loading is present once LevelMap is loaded.
		Add<LoadingScreen>(loading, false);
		// Only the ligand is returned; tests reach every other object by name or tag.
		return ligand;
	}

	/// <summary>
	/// Looked up anew on each use, so it reads the finder of whichever scene is loaded at that
	/// moment.
	/// </summary>
	static FindInteraction Find { get { return GameObject.Find("Interactions").GetComponent<FindInteraction>(); } }
	/// <summary>
	/// Names are sorted so the assertions compare sets of lines whatever their creation order.
	/// </summary>
	static string[] Lines() { return Host.Live().Where(o => o.tag == "yellowInt" || o.tag == "interaction").Select(o => o.name).OrderBy(n => n).ToArray(); }
	static int YellowStars() { return Host.Drawn.Count(c => c.Content == "yellowStar"); }

	[Fact]
	public void MoveTheLigand()
	{
		GameObject ligand = null;
		Open("Dock", () => ligand = Level());
		Host.Frame();
		// A tap on the ligand turns it to 45 degrees, and it keeps that angle through the drag
		// that follows.
		TapAt(ligand.transform.position);
		Assert.Equal(45, ligand.transform.eulerAngles.z, 3);
		Vector2 at = Host.ScreenOf(ligand.transform.position);
		Host.Frame(new[] { new Touch { position = at, phase = TouchPhase.Began } });
		// While the finger is down the body is kinematic, so physics does not move it under the
		// drag.
		Assert.True(ligand.GetComponent<Rigidbody2D>().isKinematic);
		Host.Frame(new[] { new Touch { position = at + new Vector2(20, 0), deltaPosition = new Vector2(20, 0), deltaTime = Host.Step, phase = TouchPhase.Moved } });
		// The first Moved touch of 20 pixels leaves the ligand at the origin; only the later moves
		// shift it.
		Assert.Equal(Vector3.zero, ligand.transform.position);
		// Nine more steps of 20 pixels bring the finger 200 pixels right of where it began.
		for (int i = 2; i <= 10; i++)
			Host.Frame(new[] { new Touch { position = at + new Vector2(20 * i, 0), deltaPosition = new Vector2(20, 0), deltaTime = Host.Step, phase = TouchPhase.Moved } });
		Host.Frame(new[] { new Touch { position = at + new Vector2(200, 0), phase = TouchPhase.Ended } });
		Assert.False(ligand.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(45, ligand.transform.eulerAngles.z, 3);
		// 38.18 is 54 × cos 45°, so both coordinates match a 54-unit move along the ligand's
		// turned x axis, the same 54 units that the unturned drag in the next test reaches.
		Assert.Equal(38.18f, ligand.transform.position.x, 2);
		Assert.Equal(38.18f, ligand.transform.position.y, 2);
		// Placed far outside the level, the ligand is pulled back within one frame to (400, -200).
		ligand.transform.position = new Vector3(900, -700, 0);
		Host.Frame();
		Assert.Equal(new Vector3(400, -200, 0), ligand.transform.position);
	}

	[Fact]
	public void ASecondFingerDragsTheLigandAndACancelledTouchLetsItGo()
	{
		GameObject ligand = null;
		Open("Dock", () => ligand = Level());
		Host.Frame();
		Vector2 at = Host.ScreenOf(ligand.transform.position);
		// The first finger is held at the corner (1, 1), so only the second finger drags; without
		// a tap the ligand stays at 0 degrees.
		SecondFingerDrag(at, at + new Vector2(200, 0));
		Assert.Equal(0, ligand.transform.eulerAngles.z, 3);
		Assert.Equal(54, ligand.transform.position.x, 2);
		at = Host.ScreenOf(ligand.transform.position);
		// A drag that ends in Canceled instead of Ended must still make the body non-kinematic
		// again.
		CancelledDrag(at, at);
		Assert.False(ligand.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(0, ligand.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void TouchingAResidueTriggerIsAClash()
	{
		GameObject ligand = null;
		Open("Dock", () =>
		{
			ligand = Level();
			// The 20-unit trigger on LEU6, which sits at x -60, spans x -70 to -50.
			Box(GameObject.Find("LEU6"), 20).isTrigger = true;
		});
		Host.Frame();
		Assert.False(Find.GetLigandClashReport());
		// At x -40 the ligand's 30-unit box spans -55 to -25 and overlaps that trigger, so a clash
		// is reported; at (100, 100) nothing overlaps and the report clears.
		ligand.transform.position = new Vector3(-40, 0, 0);
		Host.Frame();
		Assert.True(Find.GetLigandClashReport());
		ligand.transform.position = new Vector3(100, 100, 0);
		Host.Frame();
		Assert.False(Find.GetLigandClashReport());
	}

	[Fact]
	public void Interactions()
	{
		GameObject ligand = null;
		Open("Dock", () => ligand = Level());
		Host.Frame();
		// After one frame only the yellow line exists; the other three kinds have appeared by 0.4
		// seconds.
		Assert.Equal(new[] { "yellowInteraction1" }, Lines());
		LineRenderer yellow = GameObject.Find("yellowInteraction1").GetComponent<LineRenderer>();
		// The line's far end sits on ALA1's yellow ball at (20, 0), drawn at z -3.
		Assert.Equal(new Vector3(20, 0, -3), yellow.positions[1]);
		Assert.Equal(1, Find.GetScore());
		Host.Run(0.4f);
		Assert.Equal(new[] { "badInteraction1", "blueRedInteraction1", "greenInteraction1", "yellowInteraction1" }, Lines());
		Assert.Equal(2, Find.GetScore());
		// Moving the ligand 150 units up takes every ball out of reach, so all lines go and the
		// score drops to 0. Moving it back restores the score of 2 and gives the AA finder a score
		// of 1.
		ligand.transform.position = new Vector3(0, 150, 0);
		Host.Run(1);
		Assert.Empty(Lines());
		Assert.Equal(0, Find.GetScore());
		ligand.transform.position = Vector3.zero;
		Host.Run(1);
		Assert.Equal(2, Find.GetScore());
		Assert.Equal(1, GameObject.Find("Interactions").GetComponent<FindInteractionAA>().GetAAScore());
	}

	[Fact]
	public void OldInteractionsCountEveryFrame()
	{
		Open("Dock", () =>
		{
			// A bare scene with no camera and no Rigidbody2D on the ligand; FindInteractionOLD's
			// score is already complete after one frame.
			GameObject ligand = Make("Ligand");
			Ball(ligand, "yellow", 0, 0);
			Ball(ligand, "blue", 100, 0);
			Ball(Residue("ALA1", 20, 0), "yellow", 20, 0);
			Ball(Residue("ASP2", 130, 0), "red", 130, 0);
			// ARG7's blue ball at (120, 10) is about 22 units from the ligand's blue ball and 14
			// from ASP2's red ball.
			Ball(Residue("ARG7", 120, 10), "blue", 120, 10);
			FindInteractionOLD old = Add<FindInteractionOLD>(Make("Interactions"));
			old.yellowLinePrefab = old.greenLinePrefab = old.blueredLinePrefab = old.blackLinePrefab = Line("Line", "interaction");
		});
		Host.Frame();
		FindInteractionOLD find = GameObject.Find("Interactions").GetComponent<FindInteractionOLD>();
		// The expected score is written as three gains and one loss.
		Assert.Equal(1 + 1 + 1 - 1, find.GetScore());
		Assert.True(Drawn("Score= 2  (BestScore= 0)"));
		find.ProteinClashAdd();
		Host.Frame();
		Assert.True(Drawn("protein clash!"));
		find.ProteinClashRemove();
		find.LigandClash(true);
		Host.Frame();
		Assert.True(Drawn("ligand clash!"));
	}

	[Fact]
	public void StarsAndWin()
	{
		GameObject ligand = null;
		Open("Dock", () => ligand = Level());
		// No yellow star is drawn by 1.4 seconds and one is drawn by 1.6; with score 2 the screen
		// shows one yellow and two grey stars.
		Host.Run(1.4f);
		Assert.Equal(0, YellowStars());
		Host.Run(0.2f);
		Assert.Equal(1, YellowStars());
		Assert.Equal(2, Host.Drawn.Count(c => c.Content == "greyStar"));
		// Pressing yellowArrow saves 2 under Dockscore and 1 under Dock and enables the final info
		// screen, which draws its message on the next frame.
		Host.Press("yellowArrow");
		Assert.Equal(2, PlayerPrefs.GetInt("Dockscore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Dock"));
		GameObject info = GameObject.FindWithTag("info");
		Assert.True(info.GetComponent<Canvas>().enabled && info.GetComponent<FinalInfoScreenEND>().enabled);
		Host.Frame();
		Assert.True(Drawn("WELL DONE! GREAT JOB!!!"));
		// A tap at (640, 360) on that screen loads LevelMap.
		Host.Tap(640, 360);
		Assert.Equal("LevelMap", Scene);
		Assert.True(GameObject.FindWithTag("loading") == null);
	}

	[Fact]
	public void NoStarsWhileTouchingOrInAClashAndBellAtThree()
	{
		GameObject ligand = null;
		// A win score of 5 is above the 2 this level reaches, so yellowArrow never shows, while
		// thresholds of 1 let that score earn all three stars.
		Open("Dock", () => ligand = Level(5, 1, 1, 1));
		AudioSource bell = GameObject.Find("Interactions").GetComponent<AudioSource>();
		// A hundred frames with a finger held still earn no star.
		for (int i = 0; i < 100; i++) Host.Frame(new[] { new Touch { position = new Vector2(10, 10), phase = TouchPhase.Stationary } });
		Assert.Equal(0, YellowStars());
		// A ligand clash held for two seconds earns none either.
		Find.LigandClash(true);
		Host.Run(2);
		Assert.Equal(0, YellowStars());
		Assert.False(Drawn("yellowArrow"));
		Find.LigandClash(false);
		// Once the clash ends, 1.6 seconds bring three stars and one bell, and a further second
		// adds no second bell.
		Host.Run(1.6f);
		Assert.Equal(3, YellowStars());
		Assert.Equal(1, bell.timesPlayed);
		Assert.False(Drawn("yellowArrow"));
		Host.Run(1);
		Assert.Equal(1, bell.timesPlayed);
	}

	[Fact]
	public void CameraPan()
	{
		GameObject ligand = null;
		smoothCamera2Dgeneral pan = null;
		Open("Dock", () =>
		{
			ligand = Level();
			// The ligand and a 60-unit Protein box at z 5 both sit at x -150.
			ligand.transform.position = new Vector3(-150, 0, 0);
			Box(Make("Protein", -150, 0, 5), 60);
			pan = Add<smoothCamera2Dgeneral>(Camera.main.gameObject);
			pan.maxXAndY = new Vector2(125, 50);
			pan.minXAndY = new Vector2(-125, -50);
		});
		Transform view = pan.transform;
		// Dragging 200 pixels left moves the view 54 units right, so the view pans against the
		// finger.
		Host.Drag(new Vector2(900, 360), new Vector2(700, 360));
		Assert.Equal(54, view.position.x, 3);
		// A longer 800-pixel drag in 40 steps leaves the view at x 100.
		Host.Drag(new Vector2(900, 360), new Vector2(100, 360), 40);
		Assert.Equal(new Vector3(100, 0, -10), view.position);
		Vector2 onLigand = Host.ScreenOf(ligand.transform.position);
		// A drag that starts on the ligand does not pan the view.
		Host.Drag(onLigand, onLigand + new Vector2(0, 300));
		Assert.Equal(new Vector3(100, 0, -10), view.position);
		// Dragging 500 pixels up moves the view down to y -80.
		Host.Drag(new Vector2(900, 100), new Vector2(900, 600), 20);
		Assert.Equal(new Vector3(100, -80, -10), view.position);
	}

	[Fact]
	public void LevelMapPanAndLigandCamera()
	{
		smoothCamera2DlevelMap map = null;
		Open("LevelMap", () =>
		{
			map = Add<smoothCamera2DlevelMap>(MainCamera(true, 300).gameObject);
			map.maxXAndY = new Vector2(100, 100);
			map.minXAndY = new Vector2(-100, -100);
		});
		// An 800-pixel drag left stops the level-map camera at its maxXAndY x of 100.
		Host.Drag(new Vector2(900, 360), new Vector2(100, 360), 40);
		Assert.Equal(new Vector3(100, 0, -10), map.transform.position);
		GameObject ligand = null;
		Open("Dock", () =>
		{
			ligand = Level();
			// smoothCamera2D makes the camera follow the ligand: two seconds after the ligand
			// moves to (120, -60) the camera is there too, keeping z -10.
			Add<smoothCamera2D>(Camera.main.gameObject);
		});
		ligand.transform.position = new Vector3(120, -60, 0);
		Host.Run(2);
		Assert.Equal(new Vector3(120, -60, -10), Camera.main.transform.position);
	}

	[Fact]
	public void HelpPages()
	{
		HelpPage help = null;
		Open("Dock", () =>
		{
			help = Add<HelpPage>(Make("Help"));
			// Each press on the page shown advances to the next texture.
			help.helpTexture = new[] { new Texture2D("page1"), new Texture2D("page2"), new Texture2D("page3") };
			GameObject canvas = Make("CanvasHelp");
			Add<Canvas>(canvas, false);
			Add<CanvasHelpUI>(canvas, false);
		});
		Canvas canvasHelp = GameObject.Find("CanvasHelp").GetComponent<Canvas>();
		Host.Frame();
		Assert.True(Drawn("page1"));
		Host.Press("page1");
		Host.Press("page2");
		Assert.True(Drawn("page3"));
		// Pressing the last page disables HelpPage, stops drawing the pages and enables the
		// CanvasHelp canvas.
		Host.Press("page3");
		Assert.False(help.enabled);
		Host.Frame();
		Assert.False(Drawn("page1"));
		Assert.True(canvasHelp.enabled);
		// In a scene without CanvasHelp, the last press still disables HelpPage.
		Open("Map", () => Add<HelpPage>(Make("Help")).helpTexture = new[] { new Texture2D("a"), new Texture2D("b"), new Texture2D("c") });
		Host.Frame();
		Host.Press("a");
		Host.Press("b");
		Host.Press("c");
		Assert.False(GameObject.Find("Help").GetComponent<HelpPage>().enabled);
	}
}
