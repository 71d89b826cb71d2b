/*
 * Drives the paintings side of the app through a test host: the main menu's sideways scroll and
 * its six painting buttons, the back, info and escape navigation of each painting and info script,
 * the topic panels of each info screen, the Dali menu and game picker, and the Dali sleep game.
 * Each test builds its scene in code from components, lets frames or seconds pass, and feeds taps,
 * drags, key presses or named button presses. It then checks the current scene, drawn content,
 * animator flags and sounds. Fill is shared by the navigation and info tests and gives every
 * Texture2D field a texture named after that field.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PaintingsTests : Kit
{
	[Fact]
	public void PaintingsMenu()
	{
		// The menu's buttons sit at multiples of the screen height along a strip. Each case
		// therefore reloads the menu, scrolls just far enough to bring its button near the middle,
		// and taps it at y = 0.7 h.
		Host.Scene("MainMenu", () => { GameObject g = Make("Menu"); Add<MainMenuGUI>(g); Add<LoadingScreen>(g, false); });
		// The strip is taken as 5.5 screen heights long, so the scroll can go no further than that
		// minus one screen width; with a 600-high, 1000-wide screen, maxScroll is 3300 - 1000 =
		// 2300.
		float h = Screen.height, maxScroll = 5.5f * h - Screen.width;
		foreach (var (scene, x) in new[] { ("DaliPaintingMenu", 0.55f), ("StarryNight", 1.55f), ("Lilly", 2.45f), ("Dancer", 3.3f), ("Castle", 4.1f), ("Memory", 5f) })
		{
			Host.Load("MainMenu");
			Host.Frame();
			// This is the scroll that puts the button mid-screen, clamped to 0..maxScroll. For
			// StarryNight (x = 1.55) on that screen it is 930 - 500 = 430. DaliPaintingMenu's 330
			// - 500 is negative, so that case gets no drag.
			float scroll = Math.Min(Math.Max(0, x * h - Screen.width / 2), maxScroll);
			// The drag covers scroll / 1.3, because a drag moves the menu 1.3 times the finger
			// distance, as the swipe test checks (1000 px gives 1300).
			if (scroll > 0) Host.Drag(new Vector2(1200, 300), new Vector2(1200 - scroll / 1.3f, 300), 20);
			// After scrolling, the button's screen x is its strip position minus the scroll: 930 -
			// 430 = 500 in the example.
			Host.Tap(x * h - scroll, h - 0.3f * h);
			Assert.Equal(scene, Scene);
		}
		Host.Load("MainMenu");
		// Escape on the main menu leads back to the start screen.
		Host.Key(KeyCode.Escape);
		Assert.Equal("StartScreen", Scene);
	}

	[Fact]
	public void SwipeMovesTheMenuBothWaysWithinItsLength()
	{
		MainMenuGUI menu = null;
		Open("MainMenu", () => { GameObject g = Make("Menu"); menu = Add<MainMenuGUI>(g); Add<LoadingScreen>(g, false); });
		// A 1000-pixel leftward drag moves the scroll 1300, the 1.3 ratio the menu test relies on.
		Host.Drag(new Vector2(1200, 300), new Vector2(200, 300));
		Host.Frame();
		Assert.Equal(1300, menu.scrollPosition.x, 1);
		// Dragging the same distance back, in five steps, returns exactly to the start.
		Host.Drag(new Vector2(200, 300), new Vector2(1200, 300), 5);
		Host.Frame();
		Assert.Equal(0, menu.scrollPosition.x, 1);
		// Dragging further right from the start cannot push the scroll below zero.
		Host.Drag(new Vector2(100, 300), new Vector2(1200, 300), 5);
		Host.Frame();
		Assert.Equal(0, menu.scrollPosition.x);
	}

	// A scene with one navigation script; the button (or "escape") given, and the scene it must load.
	[Theory]
	[InlineData(typeof(StandardGUIpaintings), "returnButton", "MainMenu")]
	[InlineData(typeof(StandardGUIpaintings), "info", "Info")]
	[InlineData(typeof(StandardGUIpaintings), "escape", "MainMenu")]
	[InlineData(typeof(StandardGUIpaintingsDali), "returnButton", "DaliPaintingMenu")]
	[InlineData(typeof(StandardGUIpaintingsDali), "info", "Info")]
	[InlineData(typeof(StandardGUIpaintingsDali), "escape", "DaliPaintingMenu")]
	[InlineData(typeof(StandardGUIinfo), "returnButton", "Painting")]
	[InlineData(typeof(StandardGUIinfo), "escape", "Painting")]
	[InlineData(typeof(AntGameGUI), "returnButton", "DaliPaintingMenu")]
	[InlineData(typeof(AntGameGUI), "escape", "DaliPaintingMenu")]
	[InlineData(typeof(homeButton), "home", "StartScreen")]
	[InlineData(typeof(DaliInfoGUI), "returnButton", "DaliPaintingMenu")]
	[InlineData(typeof(DaliInfoGUI), "escape", "DaliPaintingMenu")]
	[InlineData(typeof(StarryNightInfoGUI), "escape", "StarryNight")]
	public void PaintingAndInfoNavigation(Type script, string button, string scene)
	{
		LoadingScreen loading = null;
		Open("Here", () =>
		{
			GameObject g = Make("Navigation");
			// The script under test is added by its type, so one test body covers every row.
			MonoBehaviour b = (MonoBehaviour)g.AddComponent(script);
			Fill(b);
			// Only scripts that declare these fields get them. GetField returns null otherwise and
			// ?. skips the set, so the expected scenes Info and Painting come from here.
			script.GetField("infoSceneName")?.SetValue(b, "Info");
			script.GetField("paintSceneName")?.SetValue(b, "Painting");
			loading = Add<LoadingScreen>(g, false);
		});
		Host.Frame();
		// "escape" is not a button: it stands for the Escape key.
		if (button == "escape") Host.Key(KeyCode.Escape);
		else Host.Press(button);
		Assert.Equal(scene, Scene);
		// Each navigation must also turn on the loading screen, which was added disabled.
		Assert.True(loading.enabled);
	}

	// An info screen with its topic buttons (in the order of its panels) and the panels, all hidden at first.
	[Theory]
	[InlineData(typeof(DaliInfoGUI), "title,clock,meaning,ants,sleep", new[] { typeof(TitleButton), typeof(ClockButton), typeof(MeaningButton), typeof(AntButton), typeof(SleepButton) })]
	[InlineData(typeof(StarryNightInfoGUI), "title,cipresso,interpretations,subject,village", new[] { typeof(TitleButtonStarryNight), typeof(CipressoButton), typeof(InterpretationsButton), typeof(SubjectButton), typeof(VillageButton) })]
	[InlineData(typeof(LillyInfoGUI), "title,flowers,art,background", new[] { typeof(TitleButtonLilly), typeof(FlowersButtonLilly), typeof(ArtButtonLilly), typeof(BackgroundButtonLilly) })]
	[InlineData(typeof(DancerInfoGUI), "title,guitar,art,painting,spanish", new[] { typeof(DancerInfoTitle), typeof(DancerInfoGuitar), typeof(DancerInfoArt), typeof(DancerInfoPainting), typeof(DancerInfoSpanish) })]
	[InlineData(typeof(CastleInfoGUI), "title,painting,colour,art,trivial", new[] { typeof(CastleTitleGUI), typeof(CastlePaintingGUI), typeof(CastleColourGUI), typeof(CastleArtGUI), typeof(CastleTrivialGUI) })]
	[InlineData(typeof(MemoryInfoGUI), "title,picasso,drawing,animal", new[] { typeof(MemoryTitleGUI), typeof(MemoryPicassoGUI), typeof(MemoryDrawingGUI), typeof(MemoryAnimalGUI) })]
	[InlineData(null, "", new[] { typeof(TrivialButton) })]
	public void InfoPanels(Type info, string topics, Type[] panels)
	{
		GameObject g = null;
		Open("Info", () =>
		{
			g = Make("Info");
			if (info != null) Fill(g.AddComponent(info));
			// Under an info screen the panels start hidden. With no info screen, the lone panel
			// starts enabled, so the loop below has nothing to press to open it.
			foreach (Type p in panels) { Behaviour b = (Behaviour)g.AddComponent(p); Fill(b); b.enabled = info == null; }
			Add<LoadingScreen>(g, false);
		});
		Host.Frame();
		// names[i] lines up with panels[i]. For the null row, Split gives one empty name that is
		// never pressed.
		string[] names = topics.Split(',');
		for (int i = 0; i < panels.Length; i++)
		{
			if (info != null) Host.Press(names[i]);
			// Only the pressed topic's panel may be enabled: the expected sequence is true at
			// index i alone, e.g. false,true,false,false,false for i = 1.
			Assert.Equal(panels.Select(p => p == panels[i]), panels.Select(p => ((Behaviour)g.GetComponent(p.Name)).enabled));
			Host.Frame();
			// Fill named each texture after its field, so this presses the panel's own texture
			// button by its first Texture2D field name; after that every panel must be hidden.
			Host.Press(panels[i].GetFields().First(f => f.FieldType == typeof(Texture2D)).Name);
			Assert.All(panels, p => Assert.False(((Behaviour)g.GetComponent(p.Name)).enabled));
		}
	}

	/// <summary>
	/// Gives each public Texture2D field a texture named after the field, which is the name the
	/// tests later pass to Host.Press.
	/// </summary>
	static void Fill(Component c)
	{
		foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(Texture2D))) f.SetValue(c, new Texture2D(f.Name));
	}

	[Fact]
	public void DaliMenu()
	{
		Host.Scene("DaliPaintingMenu", () => { GameObject g = Make("Menu"); Add<DaliMenuGUI>(g); Add<LoadingScreen>(g, false); });
		Host.Load("DaliPaintingMenu");
		Host.Frame();
		// The face's drawn width must change within one second, so the face is animated.
		float face = Host.Drawn.First(c => c.Content == "face").Rect.width;
		Host.Run(1);
		Assert.NotEqual(face, Host.Drawn.First(c => c.Content == "face").Rect.width);
		// Each case starts from a freshly loaded menu, so one press can't leave state for the
		// next.
		foreach (var (button, scene) in new[] { ("face", "DaliSleep2D"), ("clock", "DaliFlyGame"), ("tree", "DaliFlyGame"), ("ants", "AntGame"), ("help", "DaliInfo"), ("returnButton", "MainMenu") })
		{
			Host.Load("DaliPaintingMenu");
			Host.Frame();
			Host.Press(button);
			Assert.Equal(scene, Scene);
		}
		Host.Load("DaliPaintingMenu");
		Host.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Scene);

		Host.Scene("DaliGames", () =>
		{
			DaliGameButtons b = Add<DaliGameButtons>(Make("Games"));
			b.starsStart = Sounding("StarsStart", false);
			b.loading = Sounding("Loading");
			Add<LoadingScreen>(b.loading, false);
		});
		// Pressing a game starts the StarsStart sound and hides the buttons. The scene changes
		// between 2.9 and 3.1 seconds later, and the stars object is then inactive.
		foreach (var (button, scene) in new[] { ("antButton", "AntGame"), ("flyButton", "DaliFlyGame"), ("sleepButton", "DaliSleep2D") })
		{
			Host.Load("DaliGames");
			Host.Frame();
			Host.Press(button);
			GameObject stars = GameObject.Find("StarsStart");
			Assert.True(stars.GetComponent<AudioSource>().isPlaying);
			Assert.False(Drawn(button));
			Host.Run(2.9f);
			Assert.Equal("DaliGames", Scene);
			Host.Run(0.2f);
			Assert.Equal(scene, Scene);
			Assert.False(stars.activeSelf);
		}
	}

	// The Dali sleep scene: Dali (EyeBlink), twelve painting frames, three clock prefabs.
	static void SleepScene()
	{
		MainCamera();
		GameObject dali = Make("DaliSleep");
		Add<AudioSource>(dali);
		// EyeBlink starts disabled and is handed Dali's own animator.
		Add<EyeBlink>(dali, false).animator = Add<Animator>(dali);
		for (int i = 1; i <= 12; i++) Make("frame" + i);
		DaliSleep2D game = Add<DaliSleep2D>(Make("HitCounter"));
		Add<AudioSource>(game.gameObject);
		game.stars = Sounding("Stars", false);
		Add<Animator>(game.stars);
		game.loading = Make("Loading");
		Add<LoadingScreen>(game.loading, false);
		// Three clock prefabs, each with a 20-unit box, an animator, a sound and Clock2Dtouched;
		// the game keeps them as clock1 to clock3.
		GameObject[] clocks = Enumerable.Range(1, 3).Select(i => Host.Prefab("Clock" + i, c =>
		{
			Box(c, 20);
			Add<Animator>(c);
			Add<AudioSource>(c);
			Add<Clock2Dtouched>(c);
		})).ToArray();
		game.clock1 = clocks[0]; game.clock2 = clocks[1]; game.clock3 = clocks[2];
	}

	static GameObject Clock()
	{
		// Returns the first live object with both a Clock2Dtouched and a 2D collider, or null when
		// there is none; the tests poll it with Until to wait for the next clock.
		return Host.Live().FirstOrDefault(o => o.GetComponent<Clock2Dtouched>() != null && o.GetComponent<Collider2D>() != null);
	}

	[Fact]
	public void DaliSleepGame()
	{
		Open("DaliSleep2D", SleepScene);
		// Two steps let the scene start before the snoring is checked.
		Host.Run(2 * Host.Step);
		Animator dali = GameObject.Find("DaliSleep").GetComponent<Animator>();
		AudioSource snore = GameObject.Find("DaliSleep").GetComponent<AudioSource>();
		Assert.True(snore.isPlaying);
		for (int hit = 1; hit <= 12; hit++)
		{
			GameObject clock = null;
			Until(() => (clock = Clock()) != null, 6);
			// The second hit uses a second finger, so touches other than the first must count as
			// hits.
			if (hit == 2) SecondFingerTap(clock.transform.position);
			else TapAt(clock.transform.position);
			// Each hit sets the clock's touched flag and plays its sound exactly once.
			Assert.True(clock.GetComponent<Animator>().GetBool("touched"));
			Assert.Equal(1, clock.GetComponent<AudioSource>().timesPlayed);
			// Hits 1 to 11 remove the frame with the hit's number, wake Dali and stop the snore,
			// and within 2.1 seconds Dali sleeps and snores again.
			if (hit < 12)
			{
				Assert.Null(GameObject.Find("frame" + hit));
				Assert.True(dali.GetBool("awake") && !snore.isPlaying);
				Host.Run(2.1f);
				Assert.True(!dali.GetBool("awake") && snore.isPlaying);
			}
		}
		// The twelfth hit sets finalAwake instead of the per-hit wake.
		Assert.True(dali.GetBool("finalAwake"));
		Host.Frame();
		GameObject stars = GameObject.Find("Stars");
		// After the last hit the stars animate and no clock is left. The menu loads between 5.9
		// and 6.1 seconds later.
		Assert.Equal("stars", stars.GetComponent<Animator>().state);
		Assert.Null(Clock());
		Host.Run(5.9f);
		Assert.Equal("DaliSleep2D", Scene);
		Host.Run(0.2f);
		Assert.Equal("DaliPaintingMenu", Scene);
	}

	[Fact]
	public void ClocksKeepAwayFromTheFiguresAndGoUntouched()
	{
		Open("DaliSleep2D", SleepScene);
		for (int i = 0; i < 10; i++)
		{
			GameObject clock = null;
			Until(() => (clock = Clock()) != null, 6);
			float x = clock.transform.position.x, y = clock.transform.position.y;
			// Every clock must land with x in -90..-33 or 45..90 and y in -45..45, clear of the
			// strip between x = -33 and x = 45.
			Assert.True((x <= -33 || x >= 45) && x >= -90 && x <= 90 && y >= -45 && y <= 45);
			// An untouched clock lasts past 1.9 s and is gone by 2.1 s. Unity's == reports a
			// destroyed object as null.
			Host.Run(1.9f);
			Assert.True(clock != null);
			Host.Run(0.2f);
			Assert.True(clock == null);
		}
		// Ten missed clocks remove no frame.
		Assert.NotNull(GameObject.Find("frame1"));
	}
}
