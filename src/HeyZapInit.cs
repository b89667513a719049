using System;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts Heyzap, shows a Google Mobile Ads banner, paces interstitials and pays out rewarded ads.
/// </summary>
public class HeyZapInit : MonoBehaviour
{
    private BannerView bannerView;
    public static bool bShowReward = false;
    /// <summary>
    /// The interstitial shows on the call after ShowADCount reaches this value. It is re-rolled to
    /// 3..7 after each show.
    /// </summary>
    public static int ShowAD = 3;
    public static int ShowADCount = 0;
    public static long nLastShowAD = 0;

    static HZIncentivizedAd.AdDisplayListener tr;

    string android_banner_id = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
    string ios_banner_id = "YOUR_IOS_BANNER_AD_UNIT_ID";

    void Start()
    {
        Init();
    }

    private void Init()
    {
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        RequestBannerAd();
        HZInterstitialAd.Fetch();
        ShowAD = 3;
        // Only a completed rewarded ad grants the reward, of the kind held in Global.ADType. An
        // incomplete one does nothing.
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("incentivized_result_complete"))
            {
                GameObject.Find("GameEngine").GetComponent<GameEngine>().RewardType(Global.ADType);
            }
            if (adState.Equals("incentivized_result_incomplete"))
            {
            }
        };
        HZIncentivizedAd.SetDisplayListener(listener);
        HZIncentivizedAd.Fetch();

    }

    #region BannerAD
    public void RequestBannerAd()
    {
        string adUnitId = android_banner_id;
#if UNITY_IOS
        adUnitId = ios_banner_id;
#endif

        // Sizes the banner as 100 px tall on a 1280 px screen height, scaled, then converted to dp
        // at 160 dpi. 1920 px at 480 dpi gives 150 px, which is 50 dp.
        float ratio = (float)Screen.height / 1280;
        float pHeight = 100 * ratio * 160 / Screen.dpi;

        // The width reduces to the full screen width in dp. 1080 px at 480 dpi gives 360.
        float ratio2 = (float)Screen.width / 720;
        float pWidth = 720 * ratio2 * 160 / Screen.dpi;

        bannerView = new BannerView(adUnitId, new AdSize((int)pWidth,(int)pHeight), AdPosition.Bottom);
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        // Show is called straight after LoadAd, without waiting for HandleAdLoaded.
        ShowBanner();
    }

    #endregion

    #region InterstitialAD

    public void InterstitialShow()
    {
        // The first interstitial call after a rewarded ad is skipped and clears the flag, so the
        // two never come back to back.
        if (!bShowReward)
        {
            if (HZInterstitialAd.IsAvailable())
            {
                // The count moves only while an interstitial is available. With ShowAD 3, the
                // fourth such call shows it.
                if (ShowAD == ShowADCount)
                {
                    HZInterstitialAd.Show();
                    ShowADCount = 0;
                    // The int Range excludes the max, so the next gap is 3 to 7.
                    ShowAD = UnityEngine.Random.Range(3, 8);
                }
                else
                {
                    ShowADCount++;
                }
            }
        }
        else
            bShowReward = false;

    }

    #endregion

    #region RewardAD

    public void RewardShow()
    {
        // Set before showing so that InterstitialShow skips its next call.
        bShowReward = true;
        HZIncentivizedAd.Show();
    }

    #endregion

    #region Controll Banner

public void ShowBanner()
    {
		bannerView.Show();
    }

    public void HideBanner()
    {
		bannerView.Hide();
    }

    #endregion

    #region AdListener

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "+ args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }
	#endregion
}
