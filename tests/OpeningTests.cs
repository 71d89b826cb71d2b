using System.Linq;
using UnityEngine;
using Xunit;

public class OpeningTests : Kit
{
	static StartScreenGUI StartScreen()
	{
		GameObject g = Make("StartScreen");
		StartScreenGUI s = Add<StartScreenGUI>(g);
		Add<PlayButton>(g, false);
		Add<LoadingScreen>(g, false);
		return s;
	}

	[Fact]
	public void J2_StartScreen()
	{
		AudioListener.pause = true;
		Open("StartScreen", () => StartScreen());
		Host.Frame();
		Assert.False(AudioListener.pause);
		Assert.True(Drawn("nameGame1"));
		Host.Run(4);
		Assert.True(Drawn("nameGame18") && Drawn("nameCompany1") && !Drawn("playButton"));
		Host.Run(4);
		Assert.True(Drawn("nameCompany14") && Drawn("playButton"));
		Host.Press("musicOn");
		Assert.True(AudioListener.pause);
		Host.Press("musicOff");
		Assert.False(AudioListener.pause);
		LoadingScreen loading = GameObject.Find("StartScreen").GetComponent<LoadingScreen>();
		Host.Press("playButton");
		Assert.Equal("ParkTap", Scene);
		Assert.True(loading.enabled);
	}
}
