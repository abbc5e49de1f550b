namespace AppodealAds.Unity.Common
{
	/// <summary>
	///     Contains lifecycle events of an interstitial ad.
	/// </summary>
	public interface IInterstitialAdListener
	{
		/// <summary>
		/// isPrecache marks an interstitial loaded ahead of display, not one shown at once.
		/// </summary>
		void onInterstitialLoaded(bool isPrecache);
		void onInterstitialFailedToLoad();
		void onInterstitialShown();
		void onInterstitialClicked();
		void onInterstitialClosed();
	}
}
