using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleAdmob : MonoBehaviour {
    /// <summary>
    /// Static so that reloading the scene does not request a second banner.
    /// </summary>
    private static bool isAdsBannerSet = false;
    void Start() {
        if (!isAdsBannerSet) {
            RequestBanner();
        }
    }
    private void RequestBanner() {
        string adUnitId;
        adUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";
        // Create a 320x50 banner at the bottom of the screen.
        BannerView bannerAds = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Create an ad request.
        AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR")      //테스트용
            .AddTestDevice(SystemInfo.deviceUniqueIdentifier)  //테스트용
            .Build();
        // Load the banner with the request.
        bannerAds.LoadAd(request);
        bannerAds.Show();
        isAdsBannerSet = true;
    }

}
