/*
 * Shows a rewarded video ad and pays a currency reward when it completes. Start initialises the
 * ads SDK, hooks every ad event and requests a first ad. SetIncludeGoods must run before the
 * reward event: it stores the currency kind and amount that OnAdRewarded pays and then clears.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class GoogleAdVideo : MonoBehaviour {
    RewardBasedVideoAd ad;
    private string appId = "YOUR_ADMOB_APP_ID";
    private string unitId = "YOUR_ADMOB_REWARDED_UNIT_ID";
    private string deviceId;
    public GameObject popupwindow, bp, rp;
    public Text GainAmount_Text;
    /// <summary>
    /// l holds the currency kind (1 pays Rp, anything else Bp), and li holds the reward amount
    /// times four.
    /// </summary>
    long l = 0, li = 0;
    void Start() {
        deviceId = SystemInfo.deviceUniqueIdentifier;
        
        MobileAds.Initialize(appId);
        ad = RewardBasedVideoAd.Instance;
        ad.OnAdLoaded += OnAdLoaded;
        ad.OnAdFailedToLoad += OnAdFailedToLoad;
        ad.OnAdOpening += OnAdOpening;
        ad.OnAdStarted += OnAdStarted;
        ad.OnAdRewarded += OnAdRewarded;
        ad.OnAdClosed += OnAdClosed;
        ad.OnAdLeavingApplication += OnAdLeavingApplication;

        // 우선 설치후 한번이라도 광고를 호출 하도록 실행
        LoadAd();
    }
    /// <summary>
    /// list[0] picks the currency icon and kind, and list[1] the amount. For example, 25 is stored
    /// in li as 100 and paid out as 25.
    /// </summary>
    public void SetIncludeGoods(int[] list) {
        if (list[0] == 1) {
            rp.SetActive(true);
            bp.SetActive(false);
        }else {
            rp.SetActive(false);
            bp.SetActive(true);
        }
        l = list[0];
        li = (long)(list[1] * 4f);
        GainAmount_Text.text = list[1].ToString();
    }
    /// <summary>
    /// Only asks for a new ad when none is loaded.
    /// </summary>
    public void LoadAd() {
        if (!ad.IsLoaded()) {
            AdRequest request = new AdRequest.Builder().Build();
            ad.LoadAd(request, unitId);
        }
    }

    // 광고 호출 함수
    public void OnBtnViewAdClicked() {
        // If no ad is ready, this only starts a load, so the player has to press again.
        if (ad.IsLoaded()) {
            Debug.Log("View Ad");
            ad.Show();
            popupwindow.SetActive(false);
        }
        else {
            Debug.Log("Ad is Not Loaded");
            LoadAd();
        }
    }

    private void OnAdLoaded(object sender, System.EventArgs args) {
        Debug.Log("OnAdLoaded");
    }

    private void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e) {
        Debug.Log("OnAdFailedToLoad");
    }

    private void OnAdOpening(object sender, System.EventArgs e) {
        Debug.Log("OnAdOpening");
    }

    private void OnAdStarted(object sender, System.EventArgs e) {
        Debug.Log("OnAdStarted");
    }

    /// <summary>
    /// li is zeroed after paying, so a second reward event without a new SetIncludeGoods pays 0.
    /// </summary>
    private void OnAdRewarded(object sender, Reward e) {
        Debug.Log("OnAdRewarded");
        if (l == 1) {
            DataController.Instance.AddRp((long)(li/4f));
        }else {
            DataController.Instance.AddBp((long)(li / 4f));
        }
        li = 0;
    }

    private void OnAdClosed(object sender, System.EventArgs e) {
        Debug.Log("OnAdClosed");
    }

    private void OnAdLeavingApplication(object sender, System.EventArgs e) {
        Debug.Log("OnAdLeavingApplication");
    }
}
