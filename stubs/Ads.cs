// Plain stand-in for the Google Mobile Ads SDK: no network and nothing shown. An ad loads at once;
// Shown and Visible tell what a player would see, and Close() is the player closing the ad.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public bool Visible { get; private set; }
		public BannerView(string adUnitId, AdSize size, AdPosition position) { }
		public void LoadAd(AdRequest request) { Visible = true; }
		public void Show() { Visible = true; }
		public void Hide() { Visible = false; }
	}

	public class InterstitialAd
	{
		bool loaded;
		public int Shown { get; private set; }
		public event EventHandler<EventArgs> OnAdClosed;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() { Shown++; }
		public void Close() { if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); }
		public void Destroy() { loaded = false; }
	}
}
