// Stand-ins for the ad services: GoogleMobileAds.Api (an interstitial loads at once and Show prints
// and spends it; a banner prints its request) and AdColony (no video is ready unless a test says so).
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public sealed class AdRequest
	{
		public sealed class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public sealed class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public sealed class InterstitialAd
	{
		bool loaded;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() { loaded = false; Engine.Print("ad shown: AdMob interstitial"); }
	}

	public sealed class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd(AdRequest request) { Engine.Print("ad requested: AdMob banner"); }
		public void Hide() { }
		public void Destroy() { }
	}
}

public enum ADCVideoZoneType { }

public static class AdColony
{
	/// <summary>False unless a test sets it.</summary>
	public static bool videoReady;

	public static void Configure(string appVersion, string appId, params string[] zoneIds) { }
	public static bool IsVideoAvailable(string zoneId) { return videoReady; }
	public static bool ShowVideoAd(string zoneId)
	{
		videoReady = false;
		Engine.Print("ad shown: AdColony video");
		return true;
	}
}
