/*
 * Creates a top smart banner and an interstitial, keeping them in static fields so other scripts
 * can use the static show and hide methods. Awake builds and loads both ads, and Start hides the
 * banner at once. Closing an interstitial loads a new one.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour {
	
	static BannerView bannerView;
	
	static AdRequest request;
	
	public static InterstitialAd interstitial;
		
	private static string BANNERID = "YOUR_BANNER_AD_UNIT_ID";
	
	private static string INTERSTITIALID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	
	public static string myURL = "market://search?q=pub:Sample Studio";
	
	private static int numAdsShow = 0;
	
	public static int GetNumAdsShow(){
			return numAdsShow;
	}
	
	public static bool firstPlay = false;
	
	public static void ShowMoreGame()
	{
		Application.OpenURL (myURL);
	}
	
	private static bool created;
	
	void Awake()
	{	
	
		// The ads are static, so a later instance returns here and reuses the ads that are already
		// loaded.
		if (bannerView != null)
		{
			return;
		}
	
	
		bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);

		request = new AdRequest.Builder().Build();
	
		bannerView.LoadAd(request);
		
		
		interstitial = new InterstitialAd(INTERSTITIALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest interstitialRequest = new AdRequest.Builder().Build();
        interstitial.LoadAd(interstitialRequest);
		
		
	}
	
	
	void Start () {
		HideBanner();
	}
	
	void NextScreen()
	{
			Application.LoadLevel("Home");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public static void ShowBanner()
	{
		// In the editor every ad call is skipped.
		if (Application.isEditor){
			return;
		}
		bannerView.Show();
	}
	
	public static void HideBanner()
	{
		if (Application.isEditor){
			return;
		}
		bannerView.Hide();
	}

	public static void ShowInterStitial()
	{
		if (Application.isEditor){
			return;
		}
		// An ad is shown only once it has loaded. numAdsShow only ever grows, so after four shows
		// further calls do nothing for the rest of the run.
		if (numAdsShow < 4 && interstitial.IsLoaded()) {
            interstitial.Show();
			numAdsShow++;
		}
		
     }
	 public void HandleInterstitialClosed(object sender, EventArgs args)
    {
         // The closed ad is replaced by a newly requested one, and this handler is attached again
         // so the cycle repeats.
         interstitial.Destroy();
         interstitial = new InterstitialAd(INTERSTITIALID);
        interstitial.OnAdClosed += HandleInterstitialClosed;
        AdRequest interstitialRequest = new AdRequest.Builder().Build();
        interstitial.LoadAd(interstitialRequest);
        Debug.Log("close called");
    }
	
	
	void OnDestroy()
	{
		if (Application.isEditor){
			return;
		}
	}
}
