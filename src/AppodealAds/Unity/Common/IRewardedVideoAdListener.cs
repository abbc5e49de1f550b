namespace AppodealAds.Unity.Common
{
	/// <summary>
	///     Contains lifecycle events of a rewarded video ad.
	/// </summary>
	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded();
		void onRewardedVideoFailedToLoad();
		void onRewardedVideoShown();
		/// <summary>
		/// The reward for a video played through: an amount of the named currency.
		/// </summary>
		void onRewardedVideoFinished(int amount, string name);
		void onRewardedVideoClosed(bool finished);
	}
}
