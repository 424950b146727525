/*
 * Creates a standard-size AdMob banner at the bottom of the screen when the object starts, and
 * loads it with a request that registers test devices.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class adMobBanner : MonoBehaviour {

    private BannerView bannerView;

    // Use this for initialization
    void Start () {
        bannerView = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest
            .Builder()
            .AddTestDevice("SIMULATOR")
            .AddTestDevice("YOUR_TEST_DEVICE_ID")
            .Build();

        bannerView.LoadAd (request);
    }

    private void closeBanner () {
        Debug.Log ("msg close");
        // After Destroy the BannerView cannot be used again, so a new one would be needed to show
        // another banner.
        bannerView.Hide ();
        bannerView.Destroy ();
    }

    // Update is called once per frame
    void Update () {
        
    }
}
