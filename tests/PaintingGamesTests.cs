/*
 * Plays the painting mini-games through to their end: tapping ants, dragging numbers onto a clock,
 * tapping the fly, swiping storm clouds, finding hidden animals and dragging notes to a dancer.
 * Each builder creates the objects a game script expects and assigns them to its public fields,
 * sometimes through reflection or dynamic so that one builder serves two scripts. Tests tap or
 * drag at screen points computed from world positions with Host.ScreenOf, and use a second finger
 * for one step of most games. They check sound counts, active objects, animator states and the
 * scene each game loads at the end, with Until bounding how long each stage may take.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PaintingGamesTests : Kit
{
	// A camera above the table looking down, screen right to world -x and screen up to world -z.
	static void CameraAbove()
	{
		// A perspective camera 100 units above the origin.
		Camera c = MainCamera(false);
		c.transform.position = new Vector3(0, 100, 0);
		c.transform.rotation = Quaternion.Euler(90, 180, 0);
	}

	static GameObject LoadingWithSound()
	{
		// An active object with an AudioSource and a disabled LoadingScreen, for games with a
		// loading field.
		GameObject loading = Sounding("Loading");
		Add<LoadingScreen>(loading, false);
		return loading;
	}

	static GameObject Stars(bool active = false)
	{
		// Inactive by default; the games are expected to switch it on with animator state "stars".
		GameObject stars = Sounding("Stars", active);
		Add<Animator>(stars);
		return stars;
	}

	static GameObject LiveAnt()
	{
		// Only clones that still carry AntMove count; AntGame taps whatever this returns and
		// expects a new sound each time.
		return Host.Live().FirstOrDefault(o => o.name == "ant(Clone)" && o.GetComponent<AntMove>() != null);
	}

	[Fact]
	public void AntGame()
	{
		CreateAnts game = null;
		Open("AntGame", () =>
		{
			CameraAbove();
			// A one-unit-high box centred at y -0.5, so the table's top face is at y 0.
			BoxCollider table = Add<BoxCollider>(Make("Table", 0, -0.5f, 0));
			table.size = new Vector3(300, 1, 300);
			game = Add<CreateAnts>(Make("Ants"));
			Add<AudioSource>(game.gameObject);
			Add<LoadingScreen>(game.gameObject, false);
			game.bigLight = Make("Light");
			Add<Light>(game.bigLight);
			game.particlePrefab = Host.Prefab("ParticleClock");
			game.stars = Stars();
			// Each ant gets a physics body and a 4-unit box so it can fall onto the table and be
			// tapped, AntMove with its eaten-region prefab, and a child named Eaten.
			game.antPrefab = Host.Prefab("ant", a =>
			{
				Add<Rigidbody>(a);
				Add<BoxCollider>(a).size = new Vector3(4, 4, 4);
				AntMove move = Add<AntMove>(a);
				move.regionEatenPrefab = Host.Prefab("Eaten");
				move.speedRotate = 1;
				new GameObject("Eaten").transform.parent = a.transform;
			});
		});
		AudioSource sound = game.GetComponent<AudioSource>();
		// By three seconds an ant has landed at table height, and a second later it has moved.
		Host.Run(3);
		GameObject ant = LiveAnt();
		Vector3 landed = ant.transform.position;
		Assert.InRange(landed.y, -0.1f, 0.1f);
		Host.Run(1);
		Assert.NotEqual(landed, ant.transform.position);
		// A tap on bare table plays no sound.
		TapAt(new Vector3(-70, 0, -70));
		Assert.Equal(0, sound.timesPlayed);
		int killed = 0;
		GameObject first = null;
		float yaw = 0;
		// Twenty-one ants are tapped in turn, the third with a second finger.
		while (killed < 21)
		{
			Until(() => (ant = LiveAnt()) != null, 60);
			if (killed == 2) SecondFingerTap(ant.transform.position);
			else TapAt(ant.transform.position);
			// A tapped ant loses its collider at once; each of the first twenty taps plays the
			// game's sound once more, so the count equals the ants killed.
			Assert.Null(ant.GetComponent<Collider>());
			if (++killed < 21) Assert.Equal(killed, sound.timesPlayed);
			if (killed == 1)
			{
				// The first dead ant loses its Rigidbody within 2.1 seconds, then over the next
				// second shrinks and moves closer to (58, 2, 17).
				Host.Run(2.1f);
				Assert.Null(ant.GetComponent<Rigidbody>());
				float scale = ant.transform.localScale.x, far = Vector3.Distance(ant.transform.position, new Vector3(58, 2, 17));
				Host.Run(1);
				Assert.True(ant.transform.localScale.x < scale && Vector3.Distance(ant.transform.position, new Vector3(58, 2, 17)) < far);
				first = ant;
				yaw = ant.transform.eulerAngles.y;
			}
		}
		// The first dead ant, wandering in the clock by now, still faces its way.
		Assert.InRange(first.transform.eulerAngles.y, yaw - 1, yaw + 1);
		// After the last ant the clip is VeryGood and the big light is dimmed below 1; within six
		// seconds the stars show while clap loops.
		Host.Frame();
		Assert.Equal("VeryGood", sound.clip.name);
		Assert.True(game.bigLight.GetComponent<Light>().intensity < 1);
		Until(() => game.stars.activeSelf, 6);
		Assert.Equal("stars", game.stars.GetComponent<Animator>().state);
		Assert.True(sound.clip.name == "clap" && sound.loop && sound.isPlaying);
		// DaliPaintingMenu loads between 5.9 and 6.1 seconds after that.
		Host.Run(5.9f);
		Assert.Equal("AntGame", Scene);
		Host.Run(0.2f);
		Assert.Equal("DaliPaintingMenu", Scene);
	}

	// The numbers scene: a splash that makes numbers N1..N12 (sent by its animation), the counter and the fly.
	static DragNumbers NumbersScene()
	{
		CameraAbove();
		// DragNumbers also holds the win sound, the light, the stars and a disabled LoadingScreen.
		DragNumbers counter = Add<DragNumbers>(Make("DragCounter"));
		Add<AudioSource>(counter.gameObject);
		Add<LoadingScreen>(counter.gameObject, false);
		counter.bigLight = Make("Light");
		Add<Light>(counter.bigLight);
		counter.particlePrefab = Host.Prefab("ParticleClock");
		counter.stars = Stars();
		// NumbersGame checks that DropletN is gone once all twelve numbers are placed.
		Make("DropletN");
		GameObject splash = Make("Splash");
		Add<AudioSource>(splash);
		Add<CreateNumbers>(splash);
		// A weightless fly with a 4-unit box at (46, 2.5, 15), the start FlyFliesOutAndBack
		// expects it to return to.
		GameObject fly = Make("fly", 46, 2.5f, 15);
		Add<Rigidbody>(fly).useGravity = false;
		Add<BoxCollider>(fly).size = new Vector3(4, 4, 4);
		Add<AudioSource>(fly);
		Add<FlyAway>(fly);
		return counter;
	}

	static void MakeNumbers()
	{
		// Number n starts at (-50 + 8n, 5, 20), so N1 is at x -42 and N12 at 46, 8 units apart
		// with 6-unit boxes.
		GameObject glow = Host.Prefab("Glow");
		for (int n = 1; n <= 12; n++)
		{
			GameObject number = Host.Prefab("N" + n, g =>
			{
				g.transform.position = new Vector3(-50 + 8 * n, 5, 20);
				Add<Rigidbody>(g).useGravity = false;
				Add<BoxCollider>(g).size = new Vector3(6, 6, 6);
				Add<Renderer>(g);
				Add<AudioSource>(g);
				Add<JumpingNumbers>(g).particlePrefab = glow;
			});
			// The test sends CreateOneNumber itself, once per number; NumbersGame expects twelve
			// splash sounds.
			Host.Send(GameObject.Find("Splash"), "CreateOneNumber", number);
		}
	}

	// Puts a finger on the number, once no other number is next to it, and drags it onto the clock.
	static void DragToClock(GameObject number, bool secondFinger = false)
	{
		// Waits until no other number is within 8 units, so the touch at this number's screen
		// point lands on its own box only.
		Until(() => Host.Live().All(o => o == number || !o.name.StartsWith("N") || Vector3.Distance(o.transform.position, number.transform.position) > 8));
		Vector3 p = number.transform.position, clock = new Vector3(14, 2, -14);
		Vector2 from = Host.ScreenOf(p);
		// One screen pixel is taken as 0.2 world units, with screen right and up running toward -x
		// and -z. For a number at (-42, 5, 20) and the clock at (14, 2, -14), the x offset of 56
		// gives -280 pixels and the z offset of -34 gives +170.
		Vector2 to = from + new Vector2(-(clock.x - p.x) / 0.2f, -(clock.z - p.z) / 0.2f);
		if (secondFinger) SecondFingerDrag(from, to);
		else Host.Drag(from, to, 10);
	}

	/// <summary>
	/// A Glow clone child marks the number to drag next.
	/// </summary>
	static bool Glows(GameObject number) { return number.transform.Find("Glow(Clone)") != null; }

	[Fact]
	public void NumbersGame()
	{
		DragNumbers counter = null;
		Open("DaliFlyGame", () => counter = NumbersScene());
		MakeNumbers();
		Assert.Equal(12, GameObject.Find("Splash").GetComponent<AudioSource>().timesPlayed);
		Host.Run(1);
		// By one second the numbers have left their starting places.
		Assert.NotEqual(new Vector3(-42, 5, 20), GameObject.Find("N1(Clone)").transform.position);
		for (int n = 1; n <= 12; n++)
		{
			GameObject number = GameObject.Find("N" + n + "(Clone)");
			// Numbers go in order: the current one glows and the next does not, and once dropped
			// on the clock it is destroyed; the second is dragged with a second finger.
			Assert.True(Glows(number));
			if (n < 12) Assert.False(Glows(GameObject.Find("N" + (n + 1) + "(Clone)")));
			DragToClock(number, n == 2);
			Assert.True(number == null);
			// After each drop but the twelfth, the counter's play count equals the numbers placed.
			if (n < 12) Assert.Equal(n, counter.GetComponent<AudioSource>().timesPlayed);
			Host.Frame();
		}
		Assert.Null(GameObject.Find("DropletN"));
		// Six seconds later the clip is Brilliant; 2.1 seconds after that the stars animate and
		// sound once and the light is dimmed, then the menu loads within seven seconds.
		Host.Run(6);
		Assert.Equal("Brilliant", counter.GetComponent<AudioSource>().clip.name);
		Host.Run(2.1f);
		Assert.Equal("stars", counter.stars.GetComponent<Animator>().state);
		Assert.Equal(1, counter.stars.GetComponent<AudioSource>().timesPlayed);
		Assert.True(counter.bigLight.GetComponent<Light>().intensity < 1);
		Until(() => Scene == "DaliPaintingMenu", 7);
	}

	[Fact]
	public void NumbersOutOfOrderDoNotCount()
	{
		DragNumbers counter = null;
		Open("DaliFlyGame", () => counter = NumbersScene());
		MakeNumbers();
		Host.Frame();
		// N2 dragged first stays in the scene and plays nothing, and the counter still names N1 as
		// the number to drag.
		GameObject second = GameObject.Find("N2(Clone)");
		DragToClock(second);
		Assert.True(second != null);
		Assert.Equal(0, counter.GetComponent<AudioSource>().timesPlayed);
		Assert.Equal("N1(Clone)", counter.ProvideNumberToDrag());
		Vector2 at = Host.ScreenOf(second.transform.position);
		// A cancelled drag lets the number go, and it moves on its own again within a second.
		CancelledDrag(at, at + new Vector2(0, 50));
		Vector3 was = second.transform.position;
		Host.Run(1);
		Assert.NotEqual(was, second.transform.position);
	}

	[Fact]
	public void FlyFliesOutAndBack()
	{
		Open("DaliFlyGame", () => NumbersScene());
		GameObject fly = GameObject.Find("fly");
		Vector3 start = new Vector3(46, 2.5f, 15);
		// Untouched, the fly stays at its start.
		Host.Run(1);
		Assert.Equal(start, fly.transform.position);
		// A tap plays its sound and sends it more than 10 units away within a second; a
		// second-finger tap while it is away plays the sound again.
		TapAt(fly.transform.position);
		Assert.Equal(1, fly.GetComponent<AudioSource>().timesPlayed);
		Host.Run(1);
		Assert.True(Vector3.Distance(start, fly.transform.position) > 10);
		SecondFingerTap(fly.transform.position);
		Assert.Equal(2, fly.GetComponent<AudioSource>().timesPlayed);
		// It comes back exactly to its start within ten seconds and stops there.
		Until(() => fly.transform.position == start, 10);
		Assert.Equal(Vector3.zero, fly.GetComponent<Rigidbody>().velocity);
	}

	static GameObject Cloud(string name, float x)
	{
		// Clouds sit at y 60 with 30-unit boxes, so Cloud1 at x -60 and Cloud2 at 60 do not
		// overlap.
		GameObject cloud = Make(name, x, 60);
		Box(cloud, 30);
		Add<SwipeCloud>(cloud);
		return cloud;
	}

	[Fact]
	public void StarryNightStorms()
	{
		StarryNightCloudsGame game = null;
		SpriteThunder lightning = null;
		GameObject flash = null;
		Open("StarryNight", () =>
		{
			MainCamera();
			// The village's 30-unit box spans x -15 to 15 at y -60; the lightning's 10-unit box
			// spans 7 to 17, overlapping its right edge.
			game = Add<StarryNightCloudsGame>(Make("Village", 0, -60, 5));
			Box(game.gameObject, 30);
			lightning = Add<SpriteThunder>(Make("Lightning", 12, -60));
			Box(lightning.gameObject, 10);
			Add<AudioSource>(lightning.gameObject);
			flash = Make("Flash");
			flash.transform.parent = lightning.transform;
			flash.SetActive(false);
			game.blackClouds = Make("BlackClouds");
			Add<Animator>(game.blackClouds);
			Cloud("Cloud1", -60).transform.parent = game.blackClouds.transform;
			Cloud("Cloud2", 60).transform.parent = game.blackClouds.transform;
			// Both clouds start inactive inside BlackClouds.
			foreach (Transform c in game.blackClouds.transform) c.gameObject.SetActive(false);
			game.stars = Stars();
			game.starsStart = Sounding("StarsStart", false);
			game.loading = LoadingWithSound();
			game.a1 = Add<AudioSource>(Make("Rain"));
			game.a2 = Add<AudioSource>(Make("Wind"));
			game.thunder = Add<AudioSource>(Make("Thunder"));
		});
		// gameButton is not yet drawn at 4.9 seconds.
		Host.Run(4.9f);
		Assert.False(Drawn("gameButton"));
		Host.Run(0.2f);
		// At x 12 the tap lands on the lightning, which sounds and shows its flash, and thunder
		// stays silent; at x 0 only the village box is hit and thunder plays.
		TapAt(new Vector3(12, -60, 0));
		Assert.Equal(1, lightning.GetComponent<AudioSource>().timesPlayed);
		Assert.True(flash.activeSelf);
		Assert.Equal(0, game.thunder.timesPlayed);
		TapAt(new Vector3(0, -60, 0));
		Assert.Equal(1, game.thunder.timesPlayed);
		SecondFingerTap(new Vector3(0, -60, 0));
		Assert.Equal(2, game.thunder.timesPlayed);
		// Pressing gameButton shows StarsStart and plays thunder a third time.
		Host.Press("gameButton");
		Assert.True(game.starsStart.activeSelf);
		Assert.Equal(3, game.thunder.timesPlayed);
		// Three storms, each ended by swiping both clouds away.
		for (int storm = 1; storm <= 3; storm++)
		{
			GameObject cloud1 = null;
			// GameObject.Find returns only active objects, so this waits for Cloud1 to be shown
			// again.
			Until(() => (cloud1 = GameObject.Find("Cloud1")) != null, 10);
			Assert.True(game.a1.isPlaying);
			Assert.Equal("blackCloudsComing", game.blackClouds.GetComponent<Animator>().state);
			// During a storm a tap on the village plays no thunder.
			TapAt(new Vector3(0, -60, 0));
			Assert.Equal(3, game.thunder.timesPlayed);
			Vector2 at = Host.ScreenOf(cloud1.transform.position);
			// A 30-pixel swipe leaves the cloud in place; a 100-pixel swipe removes it.
			Host.Drag(at, at + new Vector2(30, 0), 3);
			Assert.True(cloud1.activeSelf);
			Host.Drag(at, at + new Vector2(100, 0), 3);
			Assert.False(cloud1.activeSelf);
			// Rain keeps playing while Cloud2 remains; swiping Cloud2 100 pixels left stops it, in
			// the first storm with a second finger.
			Host.Run(1);
			Assert.True(game.a1.isPlaying);
			Vector2 other = Host.ScreenOf(new Vector3(60, 60, 0));
			if (storm == 1) SecondFingerDrag(other, other - new Vector2(100, 0), 3);
			else Host.Drag(other, other - new Vector2(100, 0), 3);
			Host.Frame();
			Assert.False(game.a1.isPlaying);
			// The stars' sound plays only after the third storm.
			Assert.Equal(storm < 3 ? 0 : 1, game.stars.GetComponent<AudioSource>().timesPlayed);
		}
		Assert.True(game.stars.activeSelf);
		Assert.Equal("stars", game.stars.GetComponent<Animator>().state);
		Until(() => Scene == "MainMenu", 7);
	}

	// The Lilly scene: frog, butterfly and fish, nine hiding places Z1..Z9 and the prefabs of the found animals.
	static T LillyScene<T>() where T : MonoBehaviour, new()
	{
		MainCamera();
		// dynamic lets the same field assignments serve both HideSeek and HideSeekOLD; only
		// HideSeek gets a StarsStart.
		dynamic game = Add<T>(Make("HideSeek"));
		Add<AudioSource>(game.gameObject);
		game.frog = Make("Frog"); game.frog.SetActive(false);
		game.butterfly = Make("Butterfly"); game.butterfly.SetActive(false);
		game.fish = Make("Fish"); game.fish.SetActive(false);
		game.stars = Sounding("Stars", false);
		if (game is HideSeek) game.starsStart = Sounding("StarsStart", false);
		// The found prefabs are then set through reflection under frogPrefab, fishPrefab and
		// butterflyPrefab, each with its own AudioSource.
		game.loading = LoadingWithSound();
		foreach (string animal in new[] { "frog", "fish", "butterfly" })
			typeof(T).GetField(animal + "Prefab").SetValue(game, Host.Prefab(animal + "Found", (Action<GameObject>)(g => Add<AudioSource>(g))));
		// Nine 20-unit hiding boxes at y -40, from x -120 to 120 and 30 apart, so no two overlap.
		for (int i = 0; i < 9; i++) Box(Make("Z" + (i + 1), -120 + 30 * i, -40), 20);
		return game;
	}

	/// <summary>
	/// Counts live clones of the three found prefabs.
	/// </summary>
	static int Found() { return Host.Live().Count(o => o.name.EndsWith("Found(Clone)")); }

	[Fact]
	public void LillyHideAndSeek()
	{
		HideSeek game = null;
		Open("Lilly", () => game = LillyScene<HideSeek>());
		// The animals are shown by 4.5 seconds; 0.6 seconds later gameButton hides them and shows
		// StarsStart.
		Host.Run(4.5f);
		Assert.True(game.fish.activeSelf && game.butterfly.activeSelf && game.frog.activeSelf);
		Host.Run(0.6f);
		Host.Press("gameButton");
		Host.Frame();
		Assert.False(game.fish.activeSelf || game.butterfly.activeSelf || game.frog.activeSelf);
		Assert.True(game.starsStart.activeSelf);
		int before = 0;
		// Every place is tapped, the even ones with a second finger; each tap reveals at most one
		// animal, three in all, each with one game sound.
		for (int i = 1; i <= 9; i++)
		{
			if (i % 2 == 0) SecondFingerTap(GameObject.Find("Z" + i).transform.position);
			else TapAt(GameObject.Find("Z" + i).transform.position);
			int found = Found();
			Assert.InRange(found - before, 0, 1);
			before = found;
		}
		Assert.Equal(3, Found());
		Assert.Equal(3, game.GetComponent<AudioSource>().timesPlayed);
		// 5.2 seconds after the last find the found clones are gone, the stars are on and MainMenu
		// follows within seven seconds.
		Host.Run(5.2f);
		Assert.Equal(0, Found());
		Assert.True(game.stars.activeSelf);
		Until(() => Scene == "MainMenu", 7);
	}

	[Fact]
	public void OldHideAndSeekPlaysRounds()
	{
		HideSeekOLD game = null;
		Open("Lilly", () => game = LillyScene<HideSeekOLD>());
		// The old script starts without a button: after 21 seconds the three animals are shown,
		// and stars come on within 21 more with the frog hidden.
		Host.Run(21);
		Assert.True(game.fish.activeSelf && game.butterfly.activeSelf && game.frog.activeSelf);
		Until(() => game.stars.activeSelf, 21);
		Assert.False(game.frog.activeSelf);
		// Five rounds; in each the three animals hide in three different places.
		for (int round = 1; round <= 5; round++)
		{
			int before = 0;
			for (int i = 1; i <= 9; i++)
			{
				// Every place is tapped with a second finger.
				SecondFingerTap(GameObject.Find("Z" + i).transform.position);
				Assert.InRange(Found() - before, 0, 1);
				before = Found();
			}
			Assert.Equal(3, Found());
			if (round == 5) break;
			// Between rounds the frog shows again with the stars off, and the stars return within
			// 12 seconds while the scene stays Lilly; MainMenu loads only after the fifth round.
			Host.Run(5.1f);
			Assert.True(game.frog.activeSelf && !game.stars.activeSelf);
			Until(() => game.stars.activeSelf, 12);
			Assert.Equal("Lilly", Scene);
		}
		Until(() => Scene == "MainMenu", 7);
	}

	static GameObject Note()
	{
		// The first live object with JumpingNotes, that is, a note spawned from the musician's
		// prefab.
		return Host.Live().FirstOrDefault(o => o.GetComponent<JumpingNotes>() != null);
	}

	[Fact]
	public void DancerNotes()
	{
		DragNotesGame game = null;
		Open("Dancer", () =>
		{
			MainCamera();
			game = Add<DragNotesGame>(Make("DragNotesGame"));
			game.stars = Sounding("Stars", false);
			game.starsStart = Sounding("StarsStart", false);
			// The seven note objects DO to SI follow as 10-unit boxes, assigned by reflection to
			// the fields named note plus their name.
			game.loading = LoadingWithSound();
			foreach (string note in new[] { "DO", "RE", "MI", "FA", "SOL", "LA", "SI" })
				typeof(DragNotesGame).GetField("note" + note).SetValue(game, Box(Make(note), 10));
			game.musician = Make("Musician");
			Add<AudioSource>(game.musician);
			MusicianPlay musician = Add<MusicianPlay>(game.musician);
			game.musician.SetActive(false);
			// All three note prefabs are one prefab that spawns at (-60, 0) as a weightless 2D
			// body with a box.
			musician.notePrefrab1 = musician.notePrefrab2 = musician.notePrefrab3 = Host.Prefab("Note", n =>
			{
				n.transform.position = new Vector3(-60, 0, 0);
				Box(n, 10);
				Add<Rigidbody2D>(n).gravityScale = 0;
				Add<JumpingNotes>(n);
			});
			game.animatorDancer = Add<Animator>(Make("Dancer"));
			game.hat = Make("Hat"); game.skirt = Make("Skirt"); game.shoe1 = Make("Shoe1"); game.shoe2 = Make("Shoe2");
			foreach (GameObject g in new[] { game.hat, game.skirt, game.shoe1, game.shoe2 }) g.SetActive(false);
			game.maracas = Add<AudioSource>(Make("Maracas"));
			game.startDancer = Make("StartDancer");
			game.endDancer = Sounding("EndDancer", false);
		});
		Host.Run(5.1f);
		Host.Press("gameButton");
		Host.Frame();
		// Pressing gameButton activates the musician and StarsStart and disables the DO box.
		Assert.True(game.musician.activeSelf && game.starsStart.activeSelf);
		Assert.False(GameObject.Find("DO").GetComponent<BoxCollider2D>().enabled);
		for (int n = 1; n <= 12; n++)
		{
			GameObject note = null;
			Until(() => (note = Note()) != null, 7);
			if (n == 1) Assert.Equal(1, game.musician.GetComponent<AudioSource>().timesPlayed);
			Vector3 p = note.transform.position;
			Vector2 from = Host.ScreenOf(p);
			// One screen pixel is taken as 0.3 world units and (45, 10) is the drop point at the
			// dancer; a note at (-60, 0) is dragged 350 pixels right and about 33 up.
			Vector2 to = from + new Vector2((45 - p.x) / 0.3f, (10 - p.y) / 0.3f);
			if (n == 2) SecondFingerDrag(from, to, 5);
			else Host.Drag(from, to, 5);
			// Each note reaching the dancer is destroyed, plays the maracas once more and sets
			// dancing; the hat shows from the third note, the shoes from the sixth and the skirt
			// from the ninth.
			Assert.True(note == null);
			Assert.Equal(n, game.maracas.timesPlayed);
			Assert.True(game.animatorDancer.GetBool("dancing"));
			Host.Frame();
			Assert.Equal(n >= 3, game.hat.activeSelf);
			Assert.Equal(n >= 6, game.shoe1.activeSelf && game.shoe2.activeSelf);
			Assert.Equal(n >= 9, game.skirt.activeSelf);
		}
		// After the twelfth note the end dancer replaces the start one, the stars show within 4.1
		// seconds and MainMenu loads within seven.
		Assert.True(game.endDancer.activeSelf && !game.startDancer.activeSelf);
		Host.Run(4.1f);
		Assert.True(game.stars.activeSelf);
		Until(() => Scene == "MainMenu", 7);
	}

	[Fact]
	public void NoteLetGoAwayFromTheDancerDoesNotCount()
	{
		DragNotesGame game = null;
		Open("Dancer", () =>
		{
			MainCamera();
			game = Add<DragNotesGame>(Make("DragNotesGame"));
			game.maracas = Add<AudioSource>(Make("Maracas"));
			game.animatorDancer = Add<Animator>(Make("Dancer"));
			// A single note named 1 at (-60, 0) is built by hand, with no musician.
			GameObject note = Make("1", -60, 0);
			Box(note, 10);
			Add<Rigidbody2D>(note).gravityScale = 0;
			Add<JumpingNotes>(note);
		});
		Host.Frame();
		GameObject n = GameObject.Find("1");
		Vector2 from = Host.ScreenOf(n.transform.position);
		// Let go 100 pixels above its start, away from the dancer, the note stays and nothing
		// counts.
		Host.Drag(from, from + new Vector2(0, 100), 5);
		Assert.True(n != null);
		Assert.Equal(0, game.maracas.timesPlayed);
		Assert.False(game.animatorDancer.GetBool("dancing"));
		from = Host.ScreenOf(n.transform.position);
		// A cancelled drag releases it, and it moves on its own within a second.
		CancelledDrag(from, from + new Vector2(0, -50));
		Vector3 was = n.transform.position;
		Host.Run(1);
		Assert.NotEqual(was, n.transform.position);
	}
}
