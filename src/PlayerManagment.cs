/*
 * Holds app-wide settings and flags as static fields that the ad scripts read and write. Nothing
 * here runs code, so values last only for the current run and start from these initializers each
 * launch.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class PlayerManagment : MonoBehaviour
{
    /// <summary>
    /// EvtetixAds.ShowBanner compares these names through ToString with the active scene's name, so
    /// they must match the scene names exactly.
    /// </summary>
    public enum SceneNames
    {
        SplashScene,
        MainScreen
    }

    static internal string GameName = string.Empty;

    static internal string BundleId = string.Empty;

    static internal string RemoveAdsAndroidPurchaseKey = string.Empty;

    static internal string RemoveAdsiOSPurchaseKey = string.Empty;

    static internal bool IsAdsShow = true;

    static internal bool IsBannerShow = true;

    static internal bool IsAdminAdsShow = true;

    static internal string AdblockTimeInSec = string.Empty;

    /// <summary>
    /// Seconds after first install before EvtetixAds allows interstitials; it is set to "900" there
    /// when empty.
    /// </summary>
    static internal string MinimumInterstitialShowInSec = string.Empty;

    static internal string GameStartTime = string.Empty;

    static internal string GameInterstitialTime = string.Empty;

    static internal string InterstitialInterval = "45";

    static internal string RemoveAdsPopupShowInSec = "900";

    static internal string InterCloseSkipPopUp = "2";

    /// <summary>
    /// Wait used by EvtetixAds.SceneChangedShowInterstitial, parsed as a whole number of seconds.
    /// </summary>
    static internal string PageInterstitialDelay = "4";
    //Admob Android
    static internal string AdsAndroidBannerId = "YOUR_ADMOB_ANDROID_BANNER_ID";

    /// <summary>
    /// Test ad unit ids, chosen instead of the live ones while EvtetixAds.IsTest is true.
    /// </summary>
    static internal string p_AdsAndroidTestBannerId = "ca-app-pub-3940256099942544/6300978111";

    static internal string AdsAndroidInterstitialId = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";

    static internal string p_AdsAndroidTestInterstitialId = "ca-app-pub-3940256099942544/1033173712";

    static internal string AdsAndroidReardedId = "YOUR_ADMOB_ANDROID_REWARDED_ID";

    static internal string p_AdsAndroidTestRewardedId = "ca-app-pub-3940256099942544/5224354917";

    //Admob iOS
    static internal string AdsiOSBannerId = "YOUR_ADMOB_IOS_BANNER_ID";

    static internal string p_AdsiOSTestBannerId = "ca-app-pub-3940256099942544/2934735716";

    static internal string AdsiOSInterstitialId = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";

    static internal string p_AdsiOSTestInterstitialId = "ca-app-pub-3940256099942544/4411468910";

    static internal string HomeRemoveAdsTitle = "AdBlock Forerever";

    static internal string HomeRemoveAdsMessage = "Do you want to proceed for active #AdBlock# forever?";

    static internal string HomeRemoveAdsButtonContent = "Yes, I'm Interested";

    static internal string HomeRemoveAdsNoButtonContent = "Not Now";

    internal static bool isOneTimeButtonPressed;

    //Static Variables
    internal static bool IsOneTimeCommon = false;
    internal static bool IsOneTimeSound = false;
    internal static bool IsOneTimeNotification = false;
    /// <summary>
    /// Set by the first EvtetixAds.Awake so that later copies do not replace EvtetixAds.Instance.
    /// </summary>
    internal static bool IsOneTimeAdsLoad = false;
    internal static bool IsOneTimeGameServiceSetting = false;
    internal static bool IsOneTimeRatingLoad = false;
    internal static bool IsOneTimeIAP = false;
    internal static bool IsAPILoad = false;
    /// <summary>
    /// True from the start of an interstitial request until it fails, closes or leaves the app,
    /// including while a loaded ad waits; RequestInterstitial does nothing while it is set.
    /// </summary>
    internal static bool isAdsAlreadyRequesting = false;
    internal static bool AdsShowed = false;

    internal static int GamePlayLastInterstitialLoad = 30;

    internal static int InterstitialCounter = 0;

    internal static bool isGameOpenFirstTime = true;
    internal static bool isSceneChange = false;

    /// <summary>
    /// Cleared by the interstitial close and leave-app callbacks.
    /// </summary>
    internal static bool isOneTimeSplashAdsShow = false;
}
