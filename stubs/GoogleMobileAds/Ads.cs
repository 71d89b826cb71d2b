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

	// Named by the banner client interface in src/; no banner is shown here.
	public class AdSize { }

	public class InterstitialAd
	{
		public static int Shown;
		bool loaded;
		public InterstitialAd(string adUnitId) { }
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
