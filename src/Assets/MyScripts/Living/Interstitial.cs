using UnityEngine;
using GoogleMobileAds.Api;

public class Interstitial : MonoBehaviour {
	private InterstitialAd interstitial;
	private AdRequest request;
	// Use this for initialization
	void Start () {
		this.interstitial = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
		
		this.request = new AdRequest.Builder().Build();
		this.interstitial.LoadAd(request);
	}
	
	// Update is called once per frame
	void Update () {
		if (this.interstitial.IsLoaded()) {
			this.interstitial.Show();
		}
	}
}
