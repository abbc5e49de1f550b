namespace AppodealAds.Unity.Common
{
	/// <summary>
	///     Contains lifecycle events of a banner ad object.
	/// </summary>
	public interface IBannerAdListener
	{
		/// <summary>
		/// isPrecache marks a banner loaded ahead of display, not one shown at once.
		/// </summary>
		void onBannerLoaded(bool isPrecache);
		void onBannerFailedToLoad();
		void onBannerShown();
		void onBannerClicked();
	}
}
