/*
 * Wraps the Google Mobile Ads objects in static state: one banner, one interstitial and the
 * rewarded-video singleton. PlayerManagment.isAdsAlreadyRequesting gates interstitial requests; it
 * is set when a request starts or an ad loads, and cleared on failure, close or leaving the app.
 * Ad callbacks only set static flags, and Update reads them each frame to request the next
 * interstitial or call EvtetixAds.InterstitialAdsClick.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using BriviRel;
using UnityEngine.UI;

public class GoogleAdsScript : MonoBehaviour
{
    public static GoogleAdsScript Instance;

    public static BannerView bannerView;

    public static InterstitialAd interstitial;

    public RewardBasedVideoAd rewardBasedVideo;

    static bool isAdMobInterstitialClosed = false;

    static bool isAdMobInterstitialClick = false;

    /// <summary>
    /// Copied from EvtetixAds.reward when an interstitial is shown, then read on close to decide
    /// whether coins are granted.
    /// </summary>
    public static bool Rewarded = false;
    
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Reads EvtetixAds.Instance, so that instance must exist before any banner or interstitial is
    /// requested. Test mode adds test devices and targeting extras; otherwise the request is empty.
    /// </summary>
    public static AdRequest CreateAdRequest()
    {
        if (EvtetixAds.Instance.IsTest)
        {
            return new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                 .AddKeyword("game").SetGender(Gender.Male).SetBirthday(new DateTime(1985, 1, 1)).
            TagForChildDirectedTreatment(false).AddExtra("color_bg", "9B30FF").Build();
        }

        return new AdRequest.Builder().Build();
    }

    /// <summary>
    /// Handlers are attached to the shared rewarded-video object before the first load, so that
    /// load's events reach them.
    /// </summary>
    public void Start()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        RequestRewardBasedVideo();
    }

    private void Update()
    {
        // A leave-app callback sets both flags together, so this branch consumes the closed flag
        // first and no new interstitial is requested on that frame.
        if (isAdMobInterstitialClick)
        {
            if (isAdMobInterstitialClosed)
            {
                isAdMobInterstitialClosed = false;
                EvtetixAds.Instance.InterstitialAdsClick();
            }

            isAdMobInterstitialClick = false;
        }

        // After a plain close, the next interstitial is requested unless one is already active.
        if (isAdMobInterstitialClosed)
        {
            if (!PlayerManagment.isAdsAlreadyRequesting)
            {
                RequestInterstitial();
            }

            isAdMobInterstitialClosed = false;
        }
    }

    public static void DestoryInterstitialAds()
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
    }

    /// <summary>
    /// Destroys the previous ad, creates one for the platform's interstitial id and starts loading.
    /// The flag stays set through a successful load and until a failure, close or leave-app
    /// callback clears it.
    /// </summary>
    public static void RequestInterstitial()
    {
        if (!PlayerManagment.isAdsAlreadyRequesting)
        {
            PlayerManagment.isAdsAlreadyRequesting = true;

            if (interstitial != null)
            {
                interstitial.Destroy();
            }

            interstitial = new InterstitialAd(EvtetixAds.Instance.CurrentAdsId(EvtetixAds.AdsType.Interstitial));

            interstitial.OnAdLoaded += HandleInterstitialLoaded;
            interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
            interstitial.OnAdOpening += HandleInterstitialOpened;
            interstitial.OnAdClosed += HandleInterstitialClosed;
            interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

            interstitial.LoadAd(CreateAdRequest());
        }
    }

    /// <summary>
    /// Uses a fixed ad unit id string and a plain request, without CreateAdRequest's test settings.
    /// HandleRewardBasedVideoClosed calls it again to load the next video.
    /// </summary>
    public void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_ADMOB_ANDROID_REWARDED_ID";

        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    /// <summary>
    /// The flag is stored before showing because HandleInterstitialClosed reads it later;
    /// interstitial is used without a null check, so a request must come first.
    /// </summary>
    public static void ShowInterstitialAds(bool reward)
    {
        Rewarded = reward;

        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void UserOptToWatchAd()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }
    
    public static bool IsInterstitialAdReady()
    {
        if (interstitial != null)
        {
            return interstitial.IsLoaded();
        }
        else
        {
            return false;
        }
    }

    public static void DestroyBannerAd()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }

    /// <summary>
    /// Without network it returns at once; otherwise any old banner is replaced and the new one is
    /// shown while it loads.
    /// </summary>
    public static void ShowBanner(AdPosition pos)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        bannerView = new BannerView(EvtetixAds.Instance.CurrentAdsId(EvtetixAds.AdsType.Banner), AdSize.Banner, pos);

        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        bannerView.LoadAd(CreateAdRequest());

        bannerView.Show();
    }

    public static void HandleAdLoaded(object sender, EventArgs args)
    {

    }

    public static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }

    public static void HandleAdOpened(object sender, EventArgs args)
    {

    }

    public static void HandleAdClosed(object sender, EventArgs args)
    {
    }

    /// <summary>
    /// When a banner click leaves the app, the interstitial flags are also set, so Update starts
    /// the ad-block window just as for an interstitial click.
    /// </summary>
    public static void HandleAdLeftApplication(object sender, EventArgs args)
    {
        PlayerManagment.isAdsAlreadyRequesting = false;
        isAdMobInterstitialClosed = true;
        isAdMobInterstitialClick = true;

    }

    public static void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        // Keeping the flag set stops RequestInterstitial from destroying the loaded ad before it
        // is shown.
        PlayerManagment.isAdsAlreadyRequesting = true;
    }

    public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        PlayerManagment.isAdsAlreadyRequesting = false;
    }

    public static void HandleInterstitialOpened(object sender, EventArgs args)
    {
    }
    
    /// <summary>
    /// Clearing the flag lets Update request the next interstitial. For a rewarded showing it adds
    /// 500 coins, saves them and refreshes the coin text.
    /// </summary>
    public static void HandleInterstitialClosed(object sender, EventArgs args)
    {
        PlayerManagment.isAdsAlreadyRequesting = false;
        isAdMobInterstitialClosed = true;

        PlayerManagment.isOneTimeSplashAdsShow = false;
        if (Rewarded)
        {
            GetterSetter.Coins += 500;
            PlayerPreferenceScript.SaveCoins();
            Sprites.Instance.Coins.text = GetterSetter.Coins.ToString();
        }
    }

    public static void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        PlayerManagment.isAdsAlreadyRequesting = false;
        isAdMobInterstitialClosed = true;
        isAdMobInterstitialClick = true;

        PlayerManagment.isOneTimeSplashAdsShow = false;
    }

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
        RequestRewardBasedVideo();
    }

    /// <summary>
    /// Only logs the reward; coins are added only on the interstitial path in
    /// HandleInterstitialClosed.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion
}
