/*
 * Tests the squirrel park game in its three modes, Time (scene ParkTapTime), Survival and Easy,
 * and its start, help, won and lost screens. Park builds a game scene for a mode: Time gets
 * FoodScore, ScoreGUI, FoodBar and SquirrelControl, and the other two modes get the survival score
 * and control. Play and PlayToResult open the start screen with a StoreSceneName object before
 * loading the game, and the tests later read the last scene name and the final score back from
 * that object through Store. Tests move the squirrel by touch or by setting its position, then
 * advance time. They check scenes, drawn text, sounds, PlayerPrefs high scores and what was posted
 * through Social.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ParkTapTests : Kit
{
	// The Time (ParkTapTime), Survival or Easy game scene as the game joins it; gives the squirrel.
	static GameObject Park(bool survival, bool acorns = true)
	{
		MainCamera();
		GameObject loading = Make("Loading");
		Add<LoadingScreen>(loading, false);
		GameObject full = Sounding("FullSquirrel", false);
		// The squirrel starts at (0, -70), the spot the drag test expects it to be sent back to.
		// Zero gravity keeps it from falling under physics.
		GameObject squirrel = Make("Squirrel", 0, -70);
		squirrel.tag = "Squirrel";
		Box(squirrel, 20);
		Add<Rigidbody2D>(squirrel).gravityScale = 0;
		Add<AudioSource>(squirrel);
		Add<SpriteRenderer>(squirrel);
		GameObject acorn = Make("AcornEaten");
		// AcornEaten starts inactive; the Acorns test expects it shown only between eating one
		// acorn and the next one appearing.
		acorn.SetActive(false);
		GameObject dead = Sounding("DeadSquirrel", false);
		GameObject score = Make("UpdatedFoodScore");
		// Survival and Easy both take this branch, since callers pass mode != "ParkTapTime".
		if (survival)
		{
			Add<FoodScoreSurvival>(score).squirrel = squirrel;
			SquirrelControlSurvival s = Add<SquirrelControlSurvival>(squirrel);
			s.loading = loading; s.acorn = acorn; s.deadSquirrel = dead;
		}
		else
		{
			FoodScore f = Add<FoodScore>(score);
			f.fullSquirrel = full; f.loading = loading; f.squirrel = squirrel;
			Add<ScoreGUI>(score);
			FoodBar bar = Add<FoodBar>(Make("FoodBar"));
			// The FoodBar values checked in TimeModeWin follow from this total length of 100.
			bar.totalLenght = 100; bar.fullSquirrel = full; bar.loading = loading; bar.squirrel = squirrel;
			SquirrelControl s = Add<SquirrelControl>(squirrel);
			s.loading = loading; s.acorn = acorn; s.deadSquirrel = dead;
		}
		// Tests that only drag or get caught pass acorns = false so no Food objects appear.
		if (acorns)
			Add<FoodMaker>(Make("FoodMaker")).food = Host.Prefab("Nut", g => { g.tag = "Food"; Box(g, 10); Add<FoodControl>(g); });
		return squirrel;
	}

	static GameObject Enemy<T>(string name) where T : MonoBehaviour, new()
	{
		return Host.Prefab(name, g => { g.tag = "Enemy"; Box(g, 20); Add<Rigidbody2D>(g).gravityScale = 0; Add<T>(g); });
	}

	// Waits for the next acorn and puts the squirrel on it.
	static void EatAcorn(GameObject squirrel)
	{
		GameObject nut = null;
		Until(() => (nut = GameObject.FindWithTag("Food")) != null);
		// Moving the squirrel onto the acorn and running one frame counts it as eaten.
		squirrel.transform.position = nut.transform.position;
		Host.Frame();
	}

	// The start screen keeps the scene names (StoreSceneName), then the game scene is played.
	static void Play(string game, Action build)
	{
		// The game scene is registered first, so the later LoadLevel can build it. Store finds the
		// SceneName object after that load and after the result scene loads, so the tests expect
		// it to outlive scene changes.
		Host.Scene(game, build);
		Open("StartScreen", () => Add<StoreSceneName>(Make("SceneName")));
		Host.Frame();
		Application.LoadLevel(game);
		// Two steps let the game scene start before a test acts.
		Host.Run(2 * Host.Step);
	}

	static StoreSceneName Store { get { return GameObject.Find("SceneName").GetComponent<StoreSceneName>(); } }

	[Fact]
	public void GameMenu()
	{
		Host.Scene("StartScreen", () => { GameObject g = Make("Menu"); Add<StarScreenMenu>(g); Add<LoadingScreen>(g, false); });
		foreach (var (button, scene) in new[] { ("time", "ParkTapTimeHelp"), ("survival", "SurvivalHelp"), ("easy", "EasyHelp") })
		{
			Host.Load("StartScreen");
			Host.Frame();
			// The loading screen is fetched before the press, since the press changes the scene.
			LoadingScreen loading = GameObject.Find("Menu").GetComponent<LoadingScreen>();
			Host.Press(button);
			Assert.Equal(scene, Scene);
			Assert.True(loading.enabled);
		}
		Host.Load("StartScreen");
		Host.Frame();
		// By this point on the start screen, the local user is expected to be signed in.
		Assert.True(Social.localUser.authenticated);
		Host.Press("score");
		Host.Press("achievements");
		// Each press adds one screen name, leaderboard then achievements, and the menu stays on
		// StartScreen.
		Assert.Equal(new[] { "leaderboard", "achievements" }, Social.Shown);
		Assert.Equal("StartScreen", Scene);
		// Not signed in: sign-in fails, and neither screen is shown.
		Social.Online = false;
		Host.Press("score");
		Host.Press("achievements");
		// The list is unchanged from before.
		Assert.Equal(new[] { "leaderboard", "achievements" }, Social.Shown);
	}

	[Fact]
	public void HelpScreen()
	{
		Host.Scene("SurvivalHelp", () => { GameObject g = Make("Help"); Add<HelpScreen>(g).nextSceneName = "Survival"; Add<LoadingScreen>(g, false); });
		Host.Load("SurvivalHelp");
		// A tap anywhere on the help screen goes to its nextSceneName; Escape goes back to the
		// start screen.
		Host.Tap(100, 600);
		Assert.Equal("Survival", Scene);
		Host.Load("SurvivalHelp");
		Host.Key(KeyCode.Escape);
		Assert.Equal("StartScreen", Scene);
	}

	[Fact]
	public void DragTheSquirrel()
	{
		GameObject squirrel = null;
		Open("ParkTapTime", () => squirrel = Park(false, false));
		Rigidbody2D body = squirrel.GetComponent<Rigidbody2D>();
		Vector2 at = Host.ScreenOf(squirrel.transform.position);
		// A touch that begins on the squirrel makes its body kinematic while held.
		Host.Frame(new[] { new Touch { position = at, phase = TouchPhase.Began } });
		Assert.True(body.isKinematic);
		Vector2 move = new Vector2(100, 50);
		Host.Frame(new[] { new Touch { position = at + move, deltaPosition = move, deltaTime = Host.Step, phase = TouchPhase.Moved } });
		// A 100 by 50 pixel move shifts it by 30 by 15 in the world, from (0, -70) to (30, -55);
		// here one pixel is 0.3 world units.
		Assert.Equal(new Vector3(30, -55, 0), squirrel.transform.position);
		Host.Frame(new[] { new Touch { position = at + move, phase = TouchPhase.Ended } });
		Assert.False(body.isKinematic);
		// After release it no longer stays where it was dropped.
		Host.Run(3);
		Assert.NotEqual(new Vector3(30, -55, 0), squirrel.transform.position);
		// At x = 160 it is sent back to its start, (0, -70), within one frame.
		squirrel.transform.position = new Vector3(160, 0, 0);
		Host.Frame();
		Assert.Equal(new Vector3(0, -70, 0), squirrel.transform.position);
	}

	[Fact]
	public void SquirrelIsNotGrabbedByATouchElsewhere()
	{
		GameObject squirrel = null;
		Open("Survival", () => squirrel = Park(true, false));
		// A drag between world points (60, 60) and (90, 60), away from the squirrel, must neither
		// grab nor move it.
		Host.Drag(Host.ScreenOf(new Vector3(60, 60, 0)), Host.ScreenOf(new Vector3(90, 60, 0)));
		Assert.False(squirrel.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(new Vector3(0, -70, 0), squirrel.transform.position);
		// A drag that starts on the squirrel does move it; only x > 10 is required, not the exact
		// 30.
		Host.Drag(Host.ScreenOf(squirrel.transform.position), Host.ScreenOf(new Vector3(30, -70, 0)));
		Assert.True(squirrel.transform.position.x > 10);
	}

	[Theory]
	[InlineData("ParkTapTime")]
	[InlineData("Survival")]
	public void ACancelledTouchLetsTheSquirrelGo(string mode)
	{
		GameObject squirrel = null;
		Open(mode, () => squirrel = Park(mode == "Survival", false));
		Vector2 at = Host.ScreenOf(squirrel.transform.position);
		// A cancelled touch must release the squirrel just as an ended one does.
		CancelledDrag(at, at + new Vector2(100, 0));
		Assert.False(squirrel.GetComponent<Rigidbody2D>().isKinematic);
		Vector3 was = squirrel.transform.position;
		at = Host.ScreenOf(was);
		// A fresh drag afterwards still moves it by more than 20.
		Host.Drag(at, at + new Vector2(100, 0));
		Assert.True(squirrel.transform.position.x > was.x + 20);
	}

	[Fact]
	public void Enemies()
	{
		Open("ParkTapTime", () =>
		{
			MainCamera();
			EnemyMaker maker = Add<EnemyMaker>(Make("Enemies"));
			maker.enemy = new[] { Enemy<EnemyControl>("Bird") };
			maker.enemyL = new[] { Enemy<EnemyControlLeft>("Dog") };
			maker.enemyR = new[] { Enemy<EnemyRight>("Cat") };
		});
		// No enemy is made before 0.45 s.
		Host.Run(0.45f);
		Assert.Null(GameObject.FindWithTag("Enemy"));
		Host.Run(1.6f);
		// By 2.05 s three enemies are named "1", "2" and "3" by spawn count: the bird above, the
		// dog from the left, the cat from the right.
		GameObject top = GameObject.Find("1"), left = GameObject.Find("2"), right = GameObject.Find("3");
		Assert.NotNull(top.GetComponent<EnemyControl>());
		// The top enemy enters at y = 120.
		Assert.Equal(120, top.transform.position.y);
		Assert.NotNull(left.GetComponent<EnemyControlLeft>());
		Assert.NotNull(right.GetComponent<EnemyRight>());
		Rigidbody2D dog = left.GetComponent<Rigidbody2D>();
		Assert.True(dog.velocity.x > 0);
		// After a second the dog's velocity stops changing over the next half second.
		Host.Run(1);
		Vector2 pushed = dog.velocity;
		Host.Run(0.5f);
		Assert.Equal(pushed, dog.velocity);
		Assert.True(right.GetComponent<Rigidbody2D>().velocity.x < 0);
		// Tapping the dog destroys it and leaves the cat.
		TapAt(left.transform.position);
		Assert.True(left == null);
		Assert.True(right != null);
	}

	// Enemies made by the maker of a mode between the two times.
	static int EnemiesMade<T>(float from, float to) where T : MonoBehaviour, new()
	{
		// Host.Reset and Host.Seed(3) run before every count, so each call starts the same way and
		// the windows can be compared.
		Host.Reset();
		Host.Seed(3);
		Open("Mode", () =>
		{
			// dynamic lets one body set enemy, enemyL and enemyR on whichever maker type T is.
			dynamic maker = Add<T>(Make("Enemies"));
			GameObject plain = Host.Prefab("Enemy");
			maker.enemy = new[] { plain }; maker.enemyL = new[] { plain }; maker.enemyR = new[] { plain };
		});
		// Enemies are named by running count, so the highest numeric name among live objects is
		// how many have been made so far. Other names count as 0, and DefaultIfEmpty covers a
		// scene with no objects.
		Func<int> made = () => Host.Live().Select(o => int.TryParse(o.name, out int n) ? n : 0).DefaultIfEmpty(0).Max();
		Host.Run(from);
		int before = made();
		Host.Run(to - from);
		// E.g. a highest name of 7 at "from" and 19 at "to" gives 12 made in the window.
		return made() - before;
	}

	[Fact]
	public void EasyAndSurvivalGetFasterWithTime()
	{
		// Survival must make more than twice as many enemies from 200 to 260 s as in its first
		// minute. Easy must make more from 500 to 600 s than in its first 100 s.
		Assert.True(EnemiesMade<EnemyMakerSurvival>(200, 260) > 2 * EnemiesMade<EnemyMakerSurvival>(0, 60));
		Assert.True(EnemiesMade<EnemyMakerEasy>(500, 600) > EnemiesMade<EnemyMakerEasy>(0, 100));
	}

	[Fact]
	public void Acorns()
	{
		GameObject squirrel = null;
		Open("ParkTapTime", () => squirrel = Park(false));
		// The first acorn comes between 1.9 and 2.1 s, at y = 45.
		Host.Run(1.9f);
		Assert.Null(GameObject.FindWithTag("Food"));
		Host.Run(0.2f);
		GameObject nut = GameObject.FindWithTag("Food");
		Assert.Equal(45, nut.transform.position.y);
		// An uneaten acorn stays at least three more seconds.
		Host.Run(3);
		Assert.Same(nut, GameObject.FindWithTag("Food"));
		squirrel.transform.position = nut.transform.position;
		Host.Frame();
		// Eating destroys it, shows 1/20, and plays the squirrel's sound once.
		Assert.True(nut == null);
		Assert.True(Drawn("1/20"));
		Assert.Equal(1, squirrel.GetComponent<AudioSource>().timesPlayed);
		GameObject shown = GameObject.Find("AcornEaten");
		// The next acorn comes about two seconds after eating. AcornEaten is shown meanwhile and
		// hidden once it appears.
		Host.Run(1.9f);
		Assert.Null(GameObject.FindWithTag("Food"));
		Assert.True(shown.activeSelf);
		Host.Run(0.2f);
		Assert.NotNull(GameObject.FindWithTag("Food"));
		Assert.False(shown.activeSelf);
	}

	[Fact]
	public void TimeModeWin()
	{
		GameObject squirrel = null;
		Play("ParkTapTime", () => squirrel = Park(false));
		Transform bar = GameObject.Find("FoodBar").transform;
		EatAcorn(squirrel);
		// These are the expected bar scale and position after one acorn of twenty with a total
		// length of 100.
		Assert.Equal(1.05f, bar.localScale.x, 3);
		Assert.Equal(-47.5f, bar.localPosition.x, 3);
		Assert.Contains(Host.Drawn, c => c.Content.StartsWith("  Time: "));
		for (int i = 2; i <= 19; i++) EatAcorn(squirrel);
		Assert.True(Drawn("19/20"));
		GameObject full = GameObject.Find("FullSquirrel");
		// GameObject.Find returns only active objects, so FullSquirrel is still inactive before
		// the twentieth acorn.
		Assert.Null(full);
		EatAcorn(squirrel);
		Host.Frame();
		Assert.True(Drawn("20/20"));
		full = GameObject.Find("FullSquirrel");
		Assert.True(full.GetComponent<AudioSource>().isPlaying);
		// On winning, the squirrel is hidden and its collider turned off.
		Assert.False(squirrel.GetComponent<SpriteRenderer>().enabled || squirrel.GetComponent<BoxCollider2D>().enabled);
		float played = Time.timeSinceLevelLoad;
		// Until's result is the wait, and Won must come about four seconds after the win.
		Assert.InRange(Until(() => Scene == "Won"), 3.9f, 4.1f);
		Assert.Equal("ParkTapTime", Store.ReturnOldSceneName());
		// The Time final score is the seconds played plus that wait; e.g. a win at 30 s gives
		// about 34.
		Assert.InRange(Store.GetFinalScore(), played + 3.8f, played + 4.1f);
	}

	[Theory]
	[InlineData("ParkTapTime", "Lost")]
	[InlineData("Survival", "WonSurvival")]
	[InlineData("Easy", "WonEasy")]
	public void Caught(string mode, string next)
	{
		GameObject squirrel = null;
		Open(mode, () => squirrel = Park(mode != "ParkTapTime", false));
		Host.Frame();
		// The enemy is dropped right on the squirrel's spot.
		GameObject enemy = Make("Bird", 0, -70);
		enemy.tag = "Enemy";
		Box(enemy, 20);
		Add<Rigidbody2D>(enemy).gravityScale = 0;
		Host.Frame();
		GameObject dead = GameObject.Find("DeadSquirrel");
		Assert.True(dead.GetComponent<AudioSource>().isPlaying);
		Assert.False(squirrel.GetComponent<SpriteRenderer>().enabled || squirrel.GetComponent<BoxCollider2D>().enabled);
		LoadingScreen loading = GameObject.Find("Loading").GetComponent<LoadingScreen>();
		// Time mode goes to Lost, the others to their won screens, about four seconds after the
		// catch, with the loading screen on.
		Host.Run(3.9f);
		Assert.Equal(mode, Scene);
		Host.Run(0.2f);
		Assert.Equal(next, Scene);
		Assert.True(loading.enabled);
	}

	[Fact]
	public void SurvivalScore()
	{
		GameObject squirrel = null;
		Play("Survival", () => squirrel = Park(true));
		for (int i = 0; i < 3; i++) EatAcorn(squirrel);
		Host.Frame();
		// The score shows as a plain count, and the stored final score matches it.
		Assert.True(Drawn("3"));
		Assert.Equal(3, Store.GetFinalScore());
		Application.LoadLevel("WonSurvival");
		Host.Frame();
		// Both the stored scene name and the score survive loading the won screen.
		Assert.Equal("Survival", Store.ReturnOldSceneName());
		Assert.Equal(3, Store.GetFinalScore());
	}

	// Plays a mode for the seconds given (Time) or to the score given (Survival, Easy), then opens the result.
	static void PlayToResult<T>(string mode, float seconds, int score, string result) where T : MonoBehaviour, new()
	{
		Host.Scene(result, () => { GameObject g = Make("Result"); Add<T>(g); Add<LoadingScreen>(g, false); });
		Play(mode, () =>
		{
			GameObject s = Make("UpdatedFoodScore");
			// Time gets FoodScore, the other modes FoodScoreSurvival.
			if (mode == "ParkTapTime") Add<FoodScore>(s);
			else Add<FoodScoreSurvival>(s);
		});
		// FoodScoreSurvival exists only in Survival and Easy, so Time calls must pass score 0 and
		// the null from GetComponent is never used.
		for (int i = 0; i < score; i++) GameObject.Find("UpdatedFoodScore").GetComponent<FoodScoreSurvival>().AddOne();
		Host.Run(seconds);
		Application.LoadLevel(result);
		Host.Run(2 * Host.Step);
	}

	[Fact]
	public void TimeResult()
	{
		PlayToResult<ResultScript>("ParkTapTime", 50, 0, "Won");
		// A first run is a new best and is saved under highscoreParkTapTime.
		Assert.True(Drawn("New Best Time: 50"));
		Assert.Equal(50, PlayerPrefs.GetInt("highscoreParkTapTime"));
		// The user is not signed in before sharing.
		Assert.False(Social.localUser.authenticated);
		Host.Press("shareScore");
		Host.Frame();
		// Sharing posts the time and unlocks ExcellentTime; 61 s in the offline test earns none.
		Assert.Equal(new[] { ("Time", 50L) }, Social.Scores);
		Assert.Equal(new[] { "ExcellentTime" }, Social.Achievements);
		// okShared replaces the share button.
		Assert.True(Drawn("okShared") && !Drawn("shareScore"));
		Host.Press("retry");
		Assert.Equal("ParkTapTime", Scene);
		// Won is loaded again, since retry left it, to test the menu button.
		Application.LoadLevel("Won");
		Host.Run(2 * Host.Step);
		Host.Press("menu");
		Assert.Equal("StartScreen", Scene);
	}

	[Fact]
	public void BestTimeIsTheLowest()
	{
		PlayToResult<ResultScript>("ParkTapTime", 50, 0, "Won");
		PlayToResult<ResultScript>("ParkTapTime", 70, 0, "Won");
		// A slower 70 keeps 50 as best; a faster 40 then replaces it.
		Assert.True(Drawn("Time: 70") && Drawn("Best Time: 50"));
		PlayToResult<ResultScript>("ParkTapTime", 40, 0, "Won");
		Assert.True(Drawn("New Best Time: 40"));
		Assert.Equal(40, PlayerPrefs.GetInt("highscoreParkTapTime"));
	}

	[Fact]
	public void ShareOfflineFailsThenFailsAgain()
	{
		PlayToResult<ResultScript>("ParkTapTime", 61, 0, "Won");
		Social.Online = false;
		// Offline, the error buttons alternate errorShare, againErrorShare, errorShare, and
		// nothing is posted.
		Host.Press("shareScore");
		Host.Frame();
		Assert.True(Drawn("errorShare"));
		Host.Press("errorShare");
		Host.Frame();
		Assert.True(Drawn("againErrorShare"));
		Host.Press("againErrorShare");
		Host.Frame();
		Assert.True(Drawn("errorShare"));
		Assert.Empty(Social.Scores);
		Social.Online = true;
		// Once back online, pressing errorShare shares the score.
		Host.Press("errorShare");
		Host.Frame();
		Assert.True(Drawn("okShared"));
		Assert.Equal(new[] { ("Time", 61L) }, Social.Scores);
		Assert.Empty(Social.Achievements);
	}

	[Theory]
	[InlineData("Survival", 55, "Survival50")]
	[InlineData("Survival", 100, "Survival50,Survival100")]
	[InlineData("Easy", 31, "Easy10,Easy30")]
	[InlineData("Easy", 9, "")]
	public void SurvivalAndEasyResult(string mode, int score, string achievements)
	{
		PlayToResult<ResultScriptSurvival>(mode, 1, score, "Won" + mode);
		Assert.True(Drawn("New Best Score: " + score));
		Assert.False(Social.localUser.authenticated);
		Host.Press("shareScore");
		Host.Frame();
		Assert.Equal(new[] { (mode, (long)score) }, Social.Scores);
		// The thresholds are Survival 50 and 100 and Easy 10 and 30; e.g. 31 unlocks Easy10 and
		// Easy30, and 9 unlocks nothing.
		Assert.Equal(achievements, string.Join(",", Social.Achievements));
		Assert.True(Drawn("okShared"));
		Host.Press("retry");
		Assert.Equal(mode, Scene);
	}

	[Fact]
	public void BestScoreIsTheHighest()
	{
		PlayToResult<ResultScriptSurvival>("Easy", 1, 12, "WonEasy");
		PlayToResult<ResultScriptSurvival>("Easy", 1, 8, "WonEasy");
		// A lower 8 keeps 12 as the Easy best.
		Assert.True(Drawn("Score: 8") && Drawn("Best Score: 12"));
		PlayToResult<ResultScriptSurvival>("Survival", 1, 5, "WonSurvival");
		// Each mode keeps its own best: Survival's first 5 is new, while highscoreEasy stays 12.
		Assert.True(Drawn("New Best Score: 5"));
		Assert.Equal(12, PlayerPrefs.GetInt("highscoreEasy"));
	}

	[Fact]
	public void LostScreen()
	{
		Host.Scene("Lost", () => { GameObject g = Make("Lost"); Add<Lost>(g); Add<LoadingScreen>(g, false); });
		GameObject squirrel = null;
		Play("ParkTapTime", () => squirrel = Park(false, false));
		Application.LoadLevel("Lost");
		Host.Run(2 * Host.Step);
		// Retry goes back to ParkTapTime, the game last played; menu goes to the start screen.
		Assert.True(Drawn("deadSquirrel"));
		Host.Press("retry");
		Assert.Equal("ParkTapTime", Scene);
		Application.LoadLevel("Lost");
		Host.Run(2 * Host.Step);
		Host.Press("menu");
		Assert.Equal("StartScreen", Scene);
	}
}
