/// Script dung de khoi tao Admob va Adcolony

using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds the AdColony and AdMob interstitial setups behind one call, callToShowByOrder, which the
/// end screen, the pause dialog and the download dialog use to show whichever ad is ready.
/// </summary>
public class AdCoMo : MonoBehaviour
{
    //sset chung admod
    private string admobID;
    //setchung adcolony
    private string adcolony_appid;
    private string adcolony_zoneid;
    //admob interestial
    private InterstitialAd admob_Interestial;
    private string Android_Admob = "YOUR_ANDROID_ADMOB_INTERSTITIAL_ID";
    private string Android_AdcolonyAppID = "YOUR_ADCOLONY_APP_ID";
    private string Android_AdcolonyZoneID = "YOUR_ADCOLONY_ZONE_ID";
    public bool setUpOnStart = true;

    void Start ()
    {
        if (setUpOnStart) {
            setUpAll ();
        }
    }

    public void setUpAll ()
    {
        this.setUpAdcolony ();
        // AdColony is configured first, then setUpAdmob(true) builds the interstitial and sends
        // its request; with false, setUpAdmob would only store the ID.
        this.setUpAdmob (true);
    }

    private void setUpAdmob (bool andCreat)
    {
        admobID = Android_Admob;

        if (andCreat) {
            admob_Interestial = new InterstitialAd (admobID);

            AdRequest request = new AdRequest.Builder ()
                .AddTestDevice ("SIMULATOR")
                .Build ();

            admob_Interestial.LoadAd (request);
        }
    }

    public bool avaiAdmob (bool andShowIfCan)
    {
        bool flag = false;
        // setUpAll must have run before this, because admob_Interestial is only assigned in
        // setUpAdmob.
        if (admob_Interestial.IsLoaded ()) {
            flag = true;

            // The return value reports readiness even when andShowIfCan is false, so a caller can
            // query without showing.
            if (andShowIfCan) {
                admob_Interestial.Show ();
            }
        }
        return flag;
    }

    private void setUpAdcolony ()
    {
        adcolony_appid = Android_AdcolonyAppID;
        adcolony_zoneid = Android_AdcolonyZoneID;

        // The zone ID is kept in a field because the availability check and the show call below
        // use the same zone.
        AdColony.Configure ("1.1", adcolony_appid, new string[]{ adcolony_zoneid });
    }

    public bool avaiAdcolony (bool andShowIfCan)
    {
        bool flag = false;
        if (AdColony.IsVideoAvailable (adcolony_zoneid)) {
            flag = true;
            if (andShowIfCan) {
                AdColony.ShowVideoAd (adcolony_zoneid);
            }
        }
        return flag;
    }

    public void callToShowByOrder ()
    {
        bool shown;

        // AdColony takes priority: AdMob is tried only when no AdColony video is ready, and if
        // neither ad is loaded nothing is shown.
        shown = this.avaiAdcolony (true);
        if (!shown) {
            this.avaiAdmob (true);
        }
    }
}
