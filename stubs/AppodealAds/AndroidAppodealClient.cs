// Stand-in for the ad network's Android client: no ad server is reached. Ads of the initialized
// types load at once unless a test sets noFill; showing one writes a line and plays its callbacks.
using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Android {

public class AndroidAppodealClient : IAppodealAdsClient {
    // Set by tests only: nothing fills, so nothing loads.
    public static bool noFill;

    int initialized;
    bool interstitialLoaded, rewardedVideoLoaded;
    IInterstitialAdListener interstitialListener;
    IRewardedVideoAdListener rewardedVideoListener;

    void CacheInterstitial() {
        if ((initialized & Appodeal.INTERSTITIAL) == 0)
            return;
        interstitialLoaded = !noFill;
        if (interstitialListener == null)
            return;
        if (noFill)
            interstitialListener.onInterstitialFailedToLoad();
        else
            interstitialListener.onInterstitialLoaded(false);
    }

    void CacheRewardedVideo() {
        if ((initialized & Appodeal.REWARDED_VIDEO) == 0)
            return;
        rewardedVideoLoaded = !noFill;
        if (rewardedVideoListener == null)
            return;
        if (noFill)
            rewardedVideoListener.onRewardedVideoFailedToLoad();
        else
            rewardedVideoListener.onRewardedVideoLoaded();
    }

    public void initialize(string appKey, int adTypes) {
        initialized = adTypes;
        CacheInterstitial();
        CacheRewardedVideo();
    }

    public void setInterstitialCallbacks(IInterstitialAdListener listener) {
        interstitialListener = listener;
        CacheInterstitial();
    }

    public void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) {
        rewardedVideoListener = listener;
        CacheRewardedVideo();
    }

    public bool isLoaded(int adTypes) {
        return (adTypes & Appodeal.INTERSTITIAL) != 0 && interstitialLoaded
            || (adTypes & Appodeal.REWARDED_VIDEO) != 0 && rewardedVideoLoaded;
    }

    public void show(int adTypes) {
        if (adTypes == Appodeal.INTERSTITIAL) {
            if (!interstitialLoaded) {
                interstitialListener.onInterstitialFailedToLoad();
                return;
            }
            Console.WriteLine("ads: an interstitial is shown");
            interstitialListener.onInterstitialShown();
            interstitialListener.onInterstitialClosed();
            CacheInterstitial();
        } else if (adTypes == Appodeal.REWARDED_VIDEO) {
            if (!rewardedVideoLoaded) {
                rewardedVideoListener.onRewardedVideoFailedToLoad();
                return;
            }
            Console.WriteLine("ads: a rewarded video is shown");
            // Plays the whole ad inside this call: shown, a fixed reward of 10 coins, then closed
            // as finished. The real client raises these later, as the ad is watched.
            rewardedVideoListener.onRewardedVideoShown();
            rewardedVideoListener.onRewardedVideoFinished(10, "coins");
            rewardedVideoListener.onRewardedVideoClosed(true);
            CacheRewardedVideo();
        }
    }

    public void hide(int adTypes) { Console.WriteLine("ads: hide " + adTypes); }
    public void onResume() { Console.WriteLine("ads: resume"); }
    public void setTesting(bool test) { Console.WriteLine("ads: testing " + test); }
    public void disableLocationPermissionCheck() { Console.WriteLine("ads: no location permission check"); }
    public void disableWriteExternalStoragePermissionCheck() { Console.WriteLine("ads: no storage permission check"); }
    public void muteVideosIfCallsMuted(bool value) { Console.WriteLine("ads: mute videos if calls muted " + value); }
}
}
