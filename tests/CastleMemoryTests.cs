using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CastleMemoryTests : Kit
{
	static GameObject Piece<T>(string name, float turn) where T : MonoBehaviour, new()
	{
		return Host.Prefab(name, p =>
		{
			p.transform.rotation = Quaternion.Euler(0, 0, turn);
			Box(p, 10).enabled = false;
			Add<Rigidbody2D>(p).gravityScale = 0;
			Add<AudioSource>(p);
			dynamic drag = Add<T>(p);
			drag.colour = p.GetComponent<AudioSource>();
		});
	}

	static CastleCreateButton CastleScene()
	{
		MainCamera();
		CastleCreateButton button = Add<CastleCreateButton>(Make("SquareButton", 0, -80));
		Box(button.gameObject, 20);
		Add<AudioSource>(button.gameObject);
		Add<SpriteRenderer>(button.gameObject);
		button.shapeName = "Square";
		button.MyObjects = Enumerable.Range(0, 6).Select(i => i % 2 == 0 ? Piece<DragCastlePieces>("Piece" + i, 0) : Piece<DragCastlePiecesRotated>("Piece" + i, 180)).ToArray();
		button.MySprites = Enumerable.Range(0, 6).Select(i => new Sprite("shape" + i)).ToArray();
		return button;
	}

	[Fact]
	public void CastleBuilding()
	{
		CastleCreateButton button = null;
		Open("Castle", () => button = CastleScene());
		Vector2 at = Host.ScreenOf(new Vector3(0, -80, 0));
		Host.Drag(at, at + new Vector2(0, 300));
		GameObject first = GameObject.Find("Square1");
		Assert.Equal(1, button.GetComponent<AudioSource>().timesPlayed);
		Assert.Equal("shape1", button.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(new Vector3(0, 10, -8), first.transform.position);
		Assert.True(first.GetComponent<BoxCollider2D>().enabled);
		Host.Drag(at, at + new Vector2(-150, 200));
		GameObject second = GameObject.Find("Square2");
		Assert.NotNull(second.GetComponent<DragCastlePiecesRotated>());
		Assert.Equal(new Vector3(-45, -20, -8), second.transform.position);
		Assert.Equal(new Vector3(0, 10, -8), first.transform.position);
		Vector2 piece = Host.ScreenOf(first.transform.position);
		Host.Drag(piece, piece + new Vector2(100, 0));
		Assert.Equal(new Vector3(30, 10, -8), first.transform.position);
		Assert.Equal(1, first.GetComponent<AudioSource>().timesPlayed);
		Vector2 turned = Host.ScreenOf(second.transform.position);
		SecondFingerDrag(turned, turned + new Vector2(0, 100));
		Assert.Equal(new Vector3(-45, 10, -8), second.transform.position);
		SecondFingerDrag(piece + new Vector2(100, 0), piece + new Vector2(200, 0));
		Assert.Equal(new Vector3(60, 10, -8), first.transform.position);
		CancelledDrag(turned + new Vector2(0, 100), turned);
		CancelledDrag(piece + new Vector2(200, 0), piece + new Vector2(100, 0));
		Vector2 elsewhere = Host.ScreenOf(new Vector3(100, 60, 0));
		Host.Drag(elsewhere, elsewhere + new Vector2(0, -100));
		Assert.Equal(new Vector3(-45, -20, -8), second.transform.position);
		Assert.Equal(new Vector3(30, 10, -8), first.transform.position);
		piece = Host.ScreenOf(first.transform.position);
		Host.Drag(piece, piece + new Vector2(400, 0));
		Assert.True(first == null);
		for (int i = 3; i <= 6; i++) Host.Tap(at);
		Assert.Equal("shape0", button.GetComponent<SpriteRenderer>().sprite.name);
		Assert.NotNull(GameObject.Find("Square6"));
		SecondFingerTap(new Vector3(0, -80, 0));
		Assert.NotNull(GameObject.Find("Square7"));
	}

	[Fact]
	public void PiecesStayInactiveBelowTheAreaAndPlacedPiecesWaitForTheirTouch()
	{
		Open("Castle", () =>
		{
			CastleScene();
			GameObject placed = Piece<DragCastlePiecesNotStart>("Placed", 0);
			GameObject turned = Piece<DragCastlePiecesRotatedNotStart>("Turned", 180);
			UnityEngine.Object.Instantiate(placed, new Vector3(-60, 40, 0), Quaternion.identity).name = "Placed";
			UnityEngine.Object.Instantiate(turned, new Vector3(60, 40, 0), Quaternion.Euler(0, 0, 180)).name = "Turned";
		});
		Vector2 at = Host.ScreenOf(new Vector3(0, -80, 0));
		Host.Drag(at, at + new Vector2(0, 60));
		GameObject low = GameObject.Find("Square1");
		Assert.Equal(-62, low.transform.position.y, 3);
		Assert.False(low.GetComponent<BoxCollider2D>().enabled);
		Host.Frame();
		Assert.Equal(new Vector3(-60, 40, 0), GameObject.Find("Placed").transform.position);
		Assert.True(GameObject.Find("Placed").GetComponent<BoxCollider2D>().enabled);
		foreach (string name in new[] { "Placed", "Turned" })
		{
			GameObject p = GameObject.Find(name);
			Vector3 was = p.transform.position;
			Vector2 from = Host.ScreenOf(was);
			Host.Drag(from, from + new Vector2(0, -100));
			Assert.Equal(was + new Vector3(0, -30, 0), p.transform.position);
			SecondFingerDrag(from + new Vector2(0, -100), from);
			Assert.Equal(was, p.transform.position);
			CancelledDrag(from, from + new Vector2(0, -100));
			Vector2 elsewhere = Host.ScreenOf(new Vector3(0, 60, 0));
			Host.Drag(elsewhere, elsewhere + new Vector2(0, -100));
			Assert.Equal(was + new Vector3(0, -30, 0), p.transform.position);
		}
	}

	[Fact]
	public void CastleDestroy()
	{
		CastleGameDestroy game = null;
		Open("Castle", () =>
		{
			MainCamera();
			game = Add<CastleGameDestroy>(Make("BlocksGameDestroy"));
			game.stars = Sounding("Stars", false);
			game.starsStart = Sounding("StarsStart", false);
			game.loading = Sounding("Loading");
			Add<LoadingScreen>(game.loading, false);
			game.MyButtons = new[] { Make("SquareButton"), Make("ArchButton") };
			for (int i = 0; i < 3; i++)
			{
				GameObject block = Make("Block" + i, -60 + 60 * i, 0);
				block.tag = "Blocks";
				Box(block, 20);
				Add<SpriteRenderer>(block);
				Add<CastleDestroyBlock>(block, false).audioDestroy = Add<AudioSource>(block);
			}
		});
		TapAt(Vector3.zero);
		Assert.NotNull(GameObject.Find("Block1"));
		Host.Run(4.9f);
		Assert.False(Drawn("gameButton"));
		Host.Run(0.2f);
		Host.Press("gameButton");
		Assert.True(game.starsStart.activeSelf);
		Assert.Null(GameObject.Find("SquareButton"));
		Host.Run(3);
		Assert.False(game.starsStart.activeSelf);
		for (int i = 0; i < 3; i++)
		{
			GameObject block = GameObject.Find("Block" + i);
			if (i == 1) SecondFingerTap(block.transform.position);
			else TapAt(block.transform.position);
			Assert.False(block.GetComponent<SpriteRenderer>().enabled || block.GetComponent<BoxCollider2D>().enabled);
			Assert.True(block.GetComponent<AudioSource>().isPlaying);
			Host.Run(1.9f);
			Assert.True(block != null);
			Host.Run(0.2f);
			Assert.True(block == null);
			Assert.Equal(i == 2, game.stars.activeSelf);
		}
		Host.Run(5.8f);
		Assert.Equal("Castle", Scene);
		Host.Run(0.3f);
		Assert.Equal("MainMenu", Scene);
	}

	static MemoryGame MemoryScene()
	{
		MainCamera();
		MemoryGame game = Add<MemoryGame>(Make("MemoryGame"));
		Add<AudioSource>(game.gameObject);
		game.stars = Sounding("Stars", false);
		game.starsStart = Sounding("StarsStart", false);
		game.loading = Sounding("Loading");
		Add<LoadingScreen>(game.loading, false);
		game.CardsPositions = Enumerable.Range(1, 6).Select(i =>
		{
			GameObject card = Make(i.ToString(), -125 + 50 * i, 0);
			Box(card, 40);
			Add<SpriteRenderer>(card);
			Add<Animator>(card);
			Add<MemoryCardControl>(card);
			Add<SpriteRenderer>(Make("Face")).transform.parent = card.transform;
			card.SetActive(false);
			return card;
		}).ToArray();
		game.CardsCouple = Enumerable.Range(0, 8).Select(i => new Sprite("s" + i)).ToArray();
		game.AnimalsToDeactivate = new[] { Make("Cat") };
		return game;
	}

	static int Pair(GameObject card) { return int.Parse(card.transform.Find("Face").GetComponent<SpriteRenderer>().sprite.name.Substring(1)) / 2; }
	static string State(GameObject card) { return card.GetComponent<Animator>().state; }

	[Fact]
	public void Memory()
	{
		MemoryGame game = null;
		Open("Memory", () => game = MemoryScene());
		Host.Run(5.1f);
		Host.Press("gameButton");
		Host.Run(0.1f);
		GameObject[] cards = game.CardsPositions;
		Assert.All(cards, c => Assert.Equal("card1stop", State(c)));
		Assert.False(GameObject.Find("Cat") != null);
		Assert.Equal(3, cards.Select(Pair).Distinct().Count());
		Assert.All(cards.GroupBy(Pair), g => Assert.Equal(2, g.Count()));
		foreach (var pair in cards.GroupBy(Pair))
		{
			GameObject a = pair.First(), b = pair.Last();
			TapAt(a.transform.position);
			Assert.Equal("card1flip", State(a));
			SecondFingerTap(b.transform.position);
			Assert.Equal("card1flip", State(b));
			Host.Run(3);
			TapAt(a.transform.position);
			TapAt(b.transform.position);
			Assert.True(State(a) == "card1flipped" && State(b) == "card1flipped");
		}
		Assert.Equal(3, game.GetComponent<AudioSource>().timesPlayed);
		Host.Run(0.1f);
		Assert.True(game.stars.activeSelf);
		Until(() => Scene == "MainMenu", 7);
	}

	[Fact]
	public void WrongSecondCardFlipsBothBack()
	{
		MemoryGame game = null;
		Open("Memory", () => game = MemoryScene());
		Host.Run(5.1f);
		Host.Press("gameButton");
		Host.Run(0.1f);
		GameObject a = game.CardsPositions[0], wrong = game.CardsPositions.First(c => Pair(c) != Pair(a));
		TapAt(a.transform.position);
		TapAt(wrong.transform.position);
		Assert.Equal(0, game.GetComponent<AudioSource>().timesPlayed);
		TapAt(game.CardsPositions.First(c => c != a && Pair(c) == Pair(a)).transform.position);
		Assert.Equal(0, game.GetComponent<AudioSource>().timesPlayed);
		Host.Run(4.1f);
		Assert.True(State(a) == "card1flipBack" && State(wrong) == "card1flipBack");
		Host.Run(2);
		Assert.True(State(a) == "card1stop" && State(wrong) == "card1stop");
		TapAt(a.transform.position);
		TapAt(game.CardsPositions.First(c => c != a && Pair(c) == Pair(a)).transform.position);
		Assert.Equal(1, game.GetComponent<AudioSource>().timesPlayed);
	}
}
