namespace AppodealAds.Unity.Common
{
	/// <summary>
	///     The ad network's client on a platform, to which Appodeal hands on each call.
	/// </summary>
	public interface IAppodealAdsClient
	{
		void initialize(string appKey, int adTypes);
		void setInterstitialCallbacks(IInterstitialAdListener listener);
		void setRewardedVideoCallbacks(IRewardedVideoAdListener listener);
		bool isLoaded(int adTypes);
		void show(int adTypes);
		void hide(int adTypes);
		void onResume();
		void setTesting(bool test);
		void disableLocationPermissionCheck();
		void disableWriteExternalStoragePermissionCheck();
		void muteVideosIfCallsMuted(bool value);
	}
}
