using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Holds one interstitial; each shown ad needs a fresh instance from creatNew before another can be
/// shown.
/// </summary>
public class adMobInter : MonoBehaviour
{
    private InterstitialAd interstitial;
    private string theID = string.Empty;
    private string AndroidAdmobID = "YOUR_ANDROID_ADMOB_INTERSTITIAL_ID";
    private string iOSAdmobID = "YOUR_IOS_ADMOB_INTERSTITIAL_ID";

    void Start()
    {
        // Each platform requests ads with its own ID.
#if UNITY_IPHONE
        theID = iOSAdmobID;
#else
        theID = AndroidAdmobID;
#endif
        this.interstitial = new InterstitialAd(theID);

        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")
            .Build();

        interstitial.LoadAd(request);
    }

    /// <summary>
    /// Replaces the current interstitial with a new one and starts its load, dropping the reference
    /// to the old ad.
    /// </summary>
    void creatNew()
    {
        interstitial = new InterstitialAd(theID);
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")
            .Build();
        interstitial.LoadAd(request);
    }

    void showInterestial()
    {
        // Show is only called once loading has finished, so a call made too early does nothing.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    void Update()
    {
    }
}
