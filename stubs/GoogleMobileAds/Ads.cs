// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api) as src/ calls it: no ad server is reached.
// LoadAd loads a blank placeholder ad, Show shows it once. Not Google's code.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public int Width, Height;
		public AdSize(int width, int height) { Width = width; Height = height; }
	}

	public class InterstitialAd
	{
		public static int Shown;
		public readonly string AdUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { AdUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = request != null; }
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Shown++;
		}
	}
}
