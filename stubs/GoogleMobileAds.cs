// Stand-in for the mobile ads plugin. There is no ad server here: an interstitial never loads,
// and the banner's Show/Hide only print a line.
using System;
using UnityEngine;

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
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd(AdRequest request) { }
		public void Show() { Host.Print("ad banner shown"); }
		public void Hide() { Host.Print("ad banner hidden"); }
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdClosed;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { }
		public bool IsLoaded() { return false; }
		public void Show() { }
		public void Destroy() { }
	}
}
