// The start: does the part of Unity's player that opens the game. It makes the opening scene (DraraRel logo),
// tells the stand-in how StartScreen is made, then runs frames on the commands typed on standard input:
//   tap X Y      a touch at screen pixels X, Y (origin top-left, as the printed rects)
//   key escape   the back key
//   wait SECONDS frames for that long
//   quit
// After each it prints the loaded scene and what the GUI drew in the last frame.
using System;
using System.Reflection;
using UnityEngine;

static class Program
{
	// Blank images named after the fields that hold them, as the art the scenes would give.
	static T Add<T>(GameObject g, bool enabled = true) where T : Behaviour, new()
	{
		T script = g.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D(f.Name));
		script.enabled = enabled;
		return script;
	}

	static void Main()
	{
		Host.Reset();
		Screen.width = 1280;
		Screen.height = 720;
		Host.Scene("Opening", () =>
		{
			GameObject logo = new GameObject("DraraRel");
			Add<AudioSource>(logo);
			Add<DraraRel>(logo);
		});
		Host.Scene("StartScreen", () =>
		{
			GameObject start = new GameObject("StartScreen");
			Add<StartScreenGUI>(start);
			Add<PlayButton>(start, false);
			Add<LoadingScreen>(start, false);
		});
		Host.Load("Opening");
		Host.Frame();
		Print();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			if (words[0] == "tap" && words.Length == 3) Host.Tap(float.Parse(words[1]), Screen.height - float.Parse(words[2]));
			else if (words[0] == "key" && words.Length == 2 && words[1] == "escape") Host.Key(KeyCode.Escape);
			else if (words[0] == "wait" && words.Length == 2) Host.Run(float.Parse(words[1]));
			else { Console.WriteLine("? tap X Y | key escape | wait SECONDS | quit"); continue; }
			Print();
		}
		if (Host.QuitRequested) Console.WriteLine("Application.Quit: the game ends");
	}

	static void Print()
	{
		string scene = Application.loadedLevelName;
		Console.WriteLine("scene " + scene + (Host.HasScene(scene) ? "" : " (not made here: it loads empty)"));
		foreach (GuiCall call in Host.Drawn) Console.WriteLine("  " + call);
	}
}
