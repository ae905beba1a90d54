// Stand-in for the Google Mobile Ads plug-in, an ad service: a load answers at once, Show prints that the ad
// shows, then closes it, and Destroy prints that it is released. A test that sets ADS_FAIL=N has the first N loads
// fail.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class InterstitialAd
	{
		static int failing = int.TryParse(Environment.GetEnvironmentVariable("ADS_FAIL"), out int count) ? count : 0;
		readonly string adUnitId;
		bool loaded;
		public event EventHandler AdLoaded, AdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			if (failing > 0)
			{
				failing--;
				AdFailedToLoad(this, new AdFailedToLoadEventArgs());
				return;
			}
			loaded = true;
			AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			Console.WriteLine("[ad] interstitial " + adUnitId + " shows");
			loaded = false;
			AdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			Console.WriteLine("[ad] interstitial " + adUnitId + " destroyed");
		}
	}
}
