/*
 * Tests the opening and shared scripts: the animated start screen and logo scene, the quit and
 * back keys, the loading overlay, music kept across scene loads, screen orientation and camera
 * fitting, an interstitial ad, texture and particle effects, touchable scenery, interval sounds
 * and help voices. Each test registers scenes with Open or Host.Scene and advances time with
 * Host.Frame, Run or Until. It then reads back drawn image names, play counts, component states
 * and the loaded scene. Some tests set static engine state, such as AudioListener.pause or the
 * Screen size, before loading, so that the change a script makes can be seen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class OpeningTests : Kit
{
	/// <summary>
	/// PlayButton and LoadingScreen are added disabled on the same object as StartScreenGUI; the
	/// play button is drawn only later, and LoadingScreen is found enabled after play is pressed.
	/// </summary>
	static StartScreenGUI StartScreen()
	{
		GameObject g = Make("StartScreen");
		StartScreenGUI s = Add<StartScreenGUI>(g);
		Add<PlayButton>(g, false);
		Add<LoadingScreen>(g, false);
		return s;
	}

	[Fact]
	public void StartScreenAnimatesThenPlays()
	{
		// Set before loading so the test can see the start screen unpause audio on its first
		// frame.
		AudioListener.pause = true;
		Open("StartScreen", () => StartScreen());
		Host.Frame();
		Assert.False(AudioListener.pause);
		Assert.True(Drawn("nameGame1"));
		// At four seconds nameGame18 and nameCompany1 are drawn but no play button; by eight
		// seconds nameCompany14 and the play button are drawn.
		Host.Run(4);
		Assert.True(Drawn("nameGame18") && Drawn("nameCompany1") && !Drawn("playButton"));
		Host.Run(4);
		Assert.True(Drawn("nameCompany14") && Drawn("playButton"));
		// The button named musicOn pauses all audio and musicOff resumes it.
		Host.Press("musicOn");
		Assert.True(AudioListener.pause);
		Host.Press("musicOff");
		Assert.False(AudioListener.pause);
		// Taken before the press, since pressing play loads ParkTap; the test then checks that
		// this component was enabled.
		LoadingScreen loading = GameObject.Find("StartScreen").GetComponent<LoadingScreen>();
		Host.Press("playButton");
		Assert.Equal("ParkTap", Scene);
		Assert.True(loading.enabled);
	}

	[Fact]
	public void OpeningLogo()
	{
		AudioSource sound = null;
		Open("Opening", () => { GameObject g = Make("DraraRel"); sound = Add<AudioSource>(g); Add<DraraRel>(g); });
		Host.Frame();
		// The first logo image is drawn at once; squirrell first appears between 1.9 and 2.4
		// seconds, with DraraRel11 drawn and the sound playing.
		Assert.True(Drawn("DraraRel1") && !Drawn("squirrell"));
		Assert.InRange(Until(() => Drawn("squirrell")), 1.9f, 2.4f);
		Assert.True(Drawn("DraraRel11") && sound.isPlaying);
		// Half a second later DraraRel12 is drawn and the sound has still played only once.
		Host.Run(0.5f);
		Assert.True(Drawn("DraraRel12") && Drawn("squirrell"));
		Assert.Equal(1, sound.timesPlayed);
		// StartScreen is loaded when the total time is between 3.7 and 4.4 seconds.
		Until(() => Scene == "StartScreen");
		Assert.InRange(Time.time, 3.7f, 4.4f);
		// Reloading Opening shows that Escape also quits from the logo scene.
		Host.Load("Opening");
		Host.Key(KeyCode.Escape);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void StartScreenQuitsOnEscape()
	{
		// Escape on the start screen asks to quit.
		Open("StartScreen", () => StartScreen());
		Host.Key(KeyCode.Escape);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void LoadingScreenDrawsOnTop()
	{
		Open("Menu", () => { GameObject g = Make("Menu"); Add<PlayButton>(g); Add<LoadingScreen>(g, false); });
		Host.Frame();
		// A disabled LoadingScreen draws neither its texture nor its loading image.
		Assert.False(Drawn("texture") || Drawn("loading"));
		GameObject.Find("Menu").GetComponent<LoadingScreen>().enabled = true;
		Host.Frame();
		// Enabled, it draws texture, loading and logo while the play button is still drawn;
		// pressing that button then leaves the scene at Menu.
		Assert.True(Drawn("texture") && Drawn("loading") && Drawn("logo") && Drawn("playButton"));
		Host.Press("playButton");
		Assert.Equal("Menu", Scene);
	}

	/// <summary>
	/// Registers a scene without loading it; each load builds its own GameMusic object and a
	/// MusicManager that asks for the given clip.
	/// </summary>
	static void MusicScene(string name, AudioClip music)
	{
		Host.Scene(name, () =>
		{
			GameObject g = Make("GameMusic");
			Add<AudioSource>(g);
			Add<MyUnitySingleton>(g);
			Add<MusicManager>(Make("Music")).newMusic = music;
		});
	}

	[Fact]
	public void MusicAcrossScenes()
	{
		AudioClip park = new AudioClip("park"), paintings = new AudioClip("paintings");
		MusicScene("StartScreen", park);
		MusicScene("ParkTap", park);
		MusicScene("MainMenu", paintings);
		Host.Load("StartScreen");
		AudioSource music = GameObject.Find("GameMusic").GetComponent<AudioSource>();
		// The first load plays park once.
		Assert.Equal(park, music.clip);
		Assert.Equal(1, music.timesPlayed);
		// ParkTap builds a second GameMusic, yet a tenth of a second later only one remains: the
		// first scene's AudioSource, not restarted because the clip is the same.
		Application.LoadLevel("ParkTap");
		Host.Run(0.1f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "GameMusic");
		Assert.Same(music, GameObject.Find("GameMusic").GetComponent<AudioSource>());
		Assert.Equal(1, music.timesPlayed);
		// MainMenu asks for a different clip, so the surviving source switches to paintings and
		// plays a second time.
		Application.LoadLevel("MainMenu");
		Host.Run(0.1f);
		Assert.Equal(paintings, music.clip);
		Assert.Equal(2, music.timesPlayed);
	}

	[Fact]
	public void ScreenFit()
	{
		// A 4:3 screen requested in portrait with portrait autorotation on.
		Screen.width = 1024;
		Screen.height = 768;
		Screen.autorotateToPortrait = true;
		Screen.orientation = ScreenOrientation.Portrait;
		Host.Scene("Fit", () =>
		{
			GameObject g = Make("Cameras");
			Add<Camera>(g);
			Add<CameraAdjust2D>(g);
			Add<ControlRotation>(g);
			GameObject g3 = Make("Camera3D");
			Add<Camera>(g3);
			Add<CameraAdjust3D>(g3);
			GameObject back = Make("Background");
			Add<GUITexture>(back);
			Add<GuiTexture>(back);
		});
		Host.Load("Fit");
		Host.Frame();
		// After one frame the screen is forced to LandscapeLeft with both portrait autorotations
		// off.
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.False(Screen.autorotateToPortrait || Screen.autorotateToPortraitUpsideDown);
		// At 4:3 the 2D camera gets orthographic size 100 and the 3D camera a field of view of 33,
		// and the background fills the screen.
		Assert.Equal(100, GameObject.Find("Cameras").GetComponent<Camera>().orthographicSize);
		Assert.Equal(33, GameObject.Find("Camera3D").GetComponent<Camera>().fieldOfView);
		Assert.Equal(new Rect(0, 0, 1024, 768), GameObject.Find("Background").GetComponent<GUITexture>().pixelInset);
		// At 1280 by 720 the background is resized within 0.6 seconds without a reload, and the
		// cameras read 90 and 25 after the scene is loaded again.
		Screen.width = 1280;
		Screen.height = 720;
		Host.Run(0.6f);
		Assert.Equal(new Rect(0, 0, 1280, 720), GameObject.Find("Background").GetComponent<GUITexture>().pixelInset);
		Host.Load("Fit");
		Host.Frame();
		Assert.Equal(90, GameObject.Find("Cameras").GetComponent<Camera>().orthographicSize);
		Assert.Equal(25, GameObject.Find("Camera3D").GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void BackKey()
	{
		// Escape in Castle loads the scene named by backSceneName.
		Open("Castle", () => Add<BackButtonControl>(Make("Back")).backSceneName = "MainMenu");
		Host.Frame();
		Assert.Equal("Castle", Scene);
		Host.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Scene);
		// BackButtonQuit asks to quit only once Escape is pressed, not on its first frame.
		Open("StartScreen", () => Add<BackButtonQuit>(Make("Back")));
		Host.Frame();
		Assert.False(Host.QuitRequested);
		Host.Key(KeyCode.Escape);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void InterstitialAd()
	{
		Open("Won", () => Add<Interstitial>(Make("Ad")));
		// The ad's Shown counter is 0 right after loading and 1 within a second.
		Assert.Equal(0, GoogleMobileAds.Api.InterstitialAd.Shown);
		Host.Run(1);
		Assert.Equal(1, GoogleMobileAds.Api.InterstitialAd.Shown);
	}

	[Fact]
	public void TextureEffects()
	{
		Open("Park", () =>
		{
			GameObject sheet = Make("Sheet");
			Add<Renderer>(sheet);
			Add<AnimatedTextureExtendedUV>(sheet);
			GameObject swing = Make("Swing");
			Add<Animation>(swing);
			Add<AnimationPingPong>(swing);
			GameObject sparks = Make("Sparks");
			Add<ParticleSystem>(sparks);
			Add<Renderer>(sparks).sortingLayerName = "Background";
			Add<SrortParticle>(sparks);
		});
		// Until makes sure time has reached at least 0.25 seconds, whatever the frame step.
		Until(() => Time.time >= 0.25f);
		Material m = GameObject.Find("Sheet").GetComponent<Renderer>().material;
		// A scale of 0.25 on each axis shows a quarter of the sheet each way, a 4 by 4 grid; the
		// offset is (0.5, 0.75) at 0.25 seconds and (0.25, 0.75) by 0.55.
		Assert.Equal(new Vector2(0.5f, 0.75f), m.offsets["_MainTex"]);
		Assert.Equal(new Vector2(0.25f, 0.25f), m.scales["_MainTex"]);
		Until(() => Time.time >= 0.55f);
		Assert.Equal(new Vector2(0.25f, 0.75f), m.offsets["_MainTex"]);
		// AnimationPingPong sets the animation to ping-pong.
		Assert.Equal(WrapMode.PingPong, GameObject.Find("Swing").GetComponent<Animation>().wrapMode);
		Renderer sparks = GameObject.Find("Sparks").GetComponent<Renderer>();
		// The particle renderer is moved from the Background sorting layer to Default, at order 4.
		Assert.Equal("Default", sparks.sortingLayerName);
		Assert.Equal(4, sparks.sortingOrder);
	}

	// What a player could see or hear of the scene: sounds played, animator states, objects shown.
	static string Seen()
	{
		// One entry per live object, joined with "|": its name, its AudioSource play count, then
		// the Animator's enabled flag, state and parameters. A missing component adds nothing, so
		// comparing two strings shows whether any object appeared, sounded or changed animation.
		return string.Join("|", Host.Live().Select(o =>
		{
			Animator a = o.GetComponent<Animator>();
			AudioSource s = o.GetComponent<AudioSource>();
			return o.name + ":" + s?.timesPlayed + ":" + a?.enabled + a?.state + string.Join(",", a?.Parameters.Select(p => p.Key + p.Value) ?? new string[0]);
		}));
	}

	/// <summary>
	/// Each row gives a scenery script, the event that readies it for another touch (or null) and
	/// the seconds to wait for that.
	/// </summary>
	[Theory]
	[InlineData(typeof(SpriteTouched), null, 4.1f)]
	[InlineData(typeof(SpriteTouchedPlay), null, 0)]
	[InlineData(typeof(SpriteTouchedPlay2), null, 0)]
	[InlineData(typeof(SpriteTouchedMovePlay), null, 3)]
	[InlineData(typeof(SpriteTouchedMovePlay2), null, 3)]
	[InlineData(typeof(SpriteThunder), null, 1.1f)]
	[InlineData(typeof(RedFishControl), null, 6)]
	[InlineData(typeof(RedFishControl2), "StopFish", 0)]
	[InlineData(typeof(RedFishJump), null, 4)]
	[InlineData(typeof(RedFishSwim), null, 4)]
	[InlineData(typeof(FishJump), null, 4)]
	[InlineData(typeof(FrogControl), "StopFrog", 0)]
	[InlineData(typeof(ButterflyControl), "StopButterfly", 0)]
	[InlineData(typeof(DancerPiano), "StopSound", 0)]
	[InlineData(typeof(DaliMenuAnt), null, 3)]
	public void TouchableScenery(Type script, string resetEvent, float resetSeconds)
	{
		// A dancer animator, a 20-unit Sprite at the origin with sound and animator, an inactive
		// child Lightning and an inactive Ant are there for whichever script refers to them.
		Open("Painting", () =>
		{
			MainCamera();
			GameObject dancer = Make("Dancer", 50, 50);
			Add<Animator>(dancer);
			Add<DancerDancing>(dancer);
			GameObject g = Make("Sprite");
			Box(g, 20);
			Add<AudioSource>(g);
			Add<Animator>(g);
			GameObject thunder = Make("Lightning");
			thunder.transform.parent = g.transform;
			thunder.SetActive(false);
			GameObject ant = Make("Ant");
			ant.SetActive(false);
			// Added by type because each row names a different script; fields are filled only
			// where that script declares them, since GetField returns null otherwise.
			MonoBehaviour b = (MonoBehaviour)g.AddComponent(script);
			foreach (string field in new[] { "a1", "a2" }) script.GetField(field)?.SetValue(b, g.GetComponent<AudioSource>());
			script.GetField("animatorJump")?.SetValue(b, Add<Animator>(Make("Jump")));
			script.GetField("dancerAnimator")?.SetValue(b, dancer.GetComponent<Animator>());
			script.GetField("ant")?.SetValue(b, ant);
			script.GetField("nameAnimationStart")?.SetValue(b, "Play");
			script.GetField("nameAnimationStop")?.SetValue(b, "Stop");
			script.GetField("animationSeconds")?.SetValue(b, 2.5f);
			script.GetField("soundSeconds")?.SetValue(b, 1f);
		});
		Host.Frame();
		string before = Seen();
		// A tap at (60, -60) is outside the sprite's box, which spans -10 to 10, and must change
		// nothing even after the reset wait plus half a second.
		TapAt(new Vector3(60, -60, 0));
		Host.Run(resetSeconds + 0.5f);
		Assert.Equal(before, Seen());
		// A tap on the sprite must change what is seen or heard.
		TapAt(Vector3.zero);
		string touched = Seen();
		Assert.NotEqual(before, touched);
		// It resets and is touched again: by a finger, then by a second finger while the first is held elsewhere.
		foreach (Action<Vector3> tap in new Action<Vector3>[] { TapAt, SecondFingerTap })
		{
			// The event goes to every live object, not only the sprite, iterating a copy of the
			// live list.
			if (resetEvent != null) foreach (GameObject o in Host.Live().ToList()) Host.Send(o, resetEvent);
			// After the reset wait a tap must change the scene again, first with one finger and
			// then with a second finger.
			Host.Run(resetSeconds);
			string reset = Seen();
			tap(Vector3.zero);
			Assert.NotEqual(reset, Seen());
		}
	}

	[Fact]
	public void AmbientSound()
	{
		AudioClip birds = new AudioClip("birds");
		Open("Park", () =>
		{
			GameObject g = Make("Birds");
			AudioSource s = Add<AudioSource>(g);
			// The source starts looping and the object inactive, so PlayInterval's fields are set
			// before the object is activated.
			s.loop = true;
			g.SetActive(false);
			PlayInterval p = Add<PlayInterval>(g);
			p.wait = 5;
			p.sound = birds;
			p.volumeZeroToOne = 0.5f;
			g.SetActive(true);
		});
		AudioSource source = GameObject.Find("Birds").GetComponent<AudioSource>();
		// On activation the source takes the clip, stops looping and uses volume 0.5.
		Assert.True(source.clip == birds && !source.loop && source.volume == 0.5f);
		// The first play falls between 2.9 and 3.1 seconds and the next between 7.8 and 8.2, a gap
		// of 4.7 to 5.3 seconds around the wait of 5.
		Host.Run(2.9f);
		Assert.Equal(0, source.timesPlayed);
		Host.Run(0.2f);
		Assert.Equal(1, source.timesPlayed);
		Host.Run(4.7f);
		Assert.Equal(1, source.timesPlayed);
		Host.Run(0.4f);
		Assert.Equal(2, source.timesPlayed);
	}

	[Fact]
	public void HelpVoice()
	{
		GameObject arrow = null;
		Open("Lilly", () =>
		{
			GameObject g = Make("Help");
			Add<AudioSource>(g);
			arrow = Make("Arrow");
			// HelpButton shows and hides the separate Arrow object.
			Add<HelpButton>(g).arrow = arrow;
			GameObject ant = Make("AntHelp");
			Add<AudioSource>(ant);
			Add<AntGUIHelp>(ant).help = new Texture2D("antHelp");
		});
		AudioSource voice = GameObject.Find("Help").GetComponent<AudioSource>();
		Host.Frame();
		Assert.False(arrow.activeSelf);
		// Pressing help shows the arrow and plays the voice once; the arrow stays at least 9.5
		// seconds and is gone by 10.5.
		Host.Press("help");
		Host.Frame();
		Assert.True(arrow.activeSelf && voice.timesPlayed == 1);
		Host.Run(9.5f);
		Assert.True(arrow.activeSelf);
		Host.Run(1);
		Assert.False(arrow.activeSelf);
		// A press shows the arrow again and plays the voice, and a press while the arrow is shown
		// hides it without playing, so three presses give two plays.
		Host.Press("help");
		Host.Frame();
		Assert.True(arrow.activeSelf);
		Host.Press("help");
		Host.Frame();
		Assert.False(arrow.activeSelf);
		Assert.Equal(2, voice.timesPlayed);
		// The ant's help image plays the AntHelp object's own source.
		Host.Press("antHelp");
		Assert.Equal(1, GameObject.Find("AntHelp").GetComponent<AudioSource>().timesPlayed);
	}
}
