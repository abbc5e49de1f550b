namespace AppodealAds.Unity.Common
{
	/// <summary>
	/// Contains a better lifecycle information regarding a non-skippable Appodeal ad.
	/// </summary>
	public interface INonSkippableVideoAdListener
	{
		void onNonSkippableVideoLoaded();
		void onNonSkippableVideoFailedToLoad();
		void onNonSkippableVideoShown();
		void onNonSkippableVideoFinished();
		/// <summary>
		/// finished tells whether the video played through before closing, which decides if a
		/// reward applies.
		/// </summary>
		void onNonSkippableVideoClosed(bool finished);
	}
}
