/*
 * Static entry point for the ad network. Every method fetches one shared client and passes the
 * call on unchanged. AppodealAdsClientFactory makes that client on the first call, and a static
 * field keeps it for the rest of the run. So every caller shares its state, such as which ad types
 * were initialized and which callbacks were set.
 */
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
	/// <summary>
	///     The game's calls to the ad network, each handed on to the platform's client.
	/// </summary>
	public class Appodeal
	{
		// Ad types are bit flags, so several can be given at once.
		public const int INTERSTITIAL = 1;
		/// <summary>
		/// Flags combine with |, so INTERSTITIAL | REWARDED_VIDEO is 3 and names both types in one
		/// call.
		/// </summary>
		public const int REWARDED_VIDEO = 2;

		private static IAppodealAdsClient client;

		private static IAppodealAdsClient getInstance()
		{
			if (client == null)
				client = AppodealAdsClientFactory.GetAppodealAdsClient();
			return client;
		}

		public static void initialize(string appKey, int adTypes) { getInstance().initialize(appKey, adTypes); }
		public static void setInterstitialCallbacks(IInterstitialAdListener listener) { getInstance().setInterstitialCallbacks(listener); }
		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { getInstance().setRewardedVideoCallbacks(listener); }
		public static bool isLoaded(int adTypes) { return getInstance().isLoaded(adTypes); }
		public static void show(int adTypes) { getInstance().show(adTypes); }
		public static void hide(int adTypes) { getInstance().hide(adTypes); }
		public static void onResume() { getInstance().onResume(); }
		public static void setTesting(bool test) { getInstance().setTesting(test); }
		public static void disableLocationPermissionCheck() { getInstance().disableLocationPermissionCheck(); }
		public static void disableWriteExternalStoragePermissionCheck() { getInstance().disableWriteExternalStoragePermissionCheck(); }
		public static void muteVideosIfCallsMuted(bool value) { getInstance().muteVideosIfCallsMuted(value); }
	}
}
