/*
 * Hands callers an ads client, and each call builds a new Android client instance.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity
{
    internal class AppodealAdsClientFactory
    {
        internal static IAppodealAdsClient GetAppodealAdsClient()
        {


            return new AppodealAds.Unity.Android.AndroidAppodealClient();


        }
    }
}
