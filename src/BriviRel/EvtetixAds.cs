/*
 * Coordinates ad display on top of GoogleAdsScript: it picks ad unit ids by ad type and platform,
 * places banners by scene, and requests interstitial or rewarded ads, showing them only if already
 * loaded. Awake registers the instance once per app run and schedules a first non-rewarded
 * interstitial request. Ad-block state is a tick count in DatabaseScripts: InterstitialAdsClick
 * stores the current time and AdblockDeactived reports whether that time is still within
 * PlayerManagment.AdblockTimeInSec.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System.Security.Policy;
using UnityEngine.SceneManagement;

namespace BriviRel
{
    public class EvtetixAds : MonoBehaviour
    {
        public Text isOnetimeAd;

        public static EvtetixAds Instance;

        /// <summary>
        /// Set by AdsRequest and passed to GoogleAdsScript.ShowInterstitialAds; when true, closing
        /// that interstitial adds 500 coins.
        /// </summary>
        public bool reward = false;

        public enum AdsType
        {
            Banner, Interstitial, Video, AppId, Rewarded
        }

        private int i = 0;

        public bool IsTest = true;

        /// <summary>
        /// Any platform other than Android gets the iOS banner or interstitial id. Rewarded ids
        /// exist only for Android; AppId, Video, and Rewarded off Android return an empty string.
        /// </summary>
        public string CurrentAdsId(AdsType tp)
        {
            string adUnitId = string.Empty;
            if (tp == AdsType.Banner)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    adUnitId = IsTest ? PlayerManagment.p_AdsAndroidTestBannerId : PlayerManagment.AdsAndroidBannerId;
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
                {
                    adUnitId = IsTest ? PlayerManagment.p_AdsiOSTestBannerId : PlayerManagment.AdsiOSBannerId;
                }
                else
                {
                    adUnitId = IsTest ? PlayerManagment.p_AdsiOSTestBannerId : PlayerManagment.AdsiOSBannerId;
                }
            }
            else if (tp == AdsType.Interstitial)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    adUnitId = IsTest ? PlayerManagment.p_AdsAndroidTestInterstitialId : PlayerManagment.AdsAndroidInterstitialId;
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
                {
                    adUnitId = IsTest ? PlayerManagment.p_AdsiOSTestInterstitialId : PlayerManagment.AdsiOSInterstitialId;
                }
                else
                {
                    adUnitId = IsTest ? PlayerManagment.p_AdsiOSTestInterstitialId : PlayerManagment.AdsiOSInterstitialId;
                }
            }
            else if (tp == AdsType.Rewarded)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    adUnitId = IsTest ? PlayerManagment.p_AdsAndroidTestRewardedId : PlayerManagment.AdsAndroidReardedId;
                }
            }

            return adUnitId;
        }

        void Awake()
        {
            // Only the first EvtetixAds in the app run sets Instance and persists; later copies
            // leave Instance unchanged but still schedule Call.
            if (!PlayerManagment.IsOneTimeAdsLoad)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
                PlayerManagment.IsOneTimeAdsLoad = true;
            }

            // Invoke finds Call by name one second later, so renaming Call silently stops the
            // first interstitial request.
            Invoke("Call", 1f);
        }

        public void RemoveAds()
        {
            GoogleAdsScript.DestroyBannerAd();
        }

        public void HideBannerAd()
        {
            GoogleAdsScript.bannerView.Hide();
        }


        public void ChangeBannerAds(AdPosition bannerAdPosition)
        {
            if (PlayerManagment.IsAdsShow && PlayerManagment.IsBannerShow)
            {
                GoogleAdsScript.ShowBanner(bannerAdPosition);
            }
        }

        public void ShowBanner()
        {
            // On the splash scene the banner goes on top. On the main screen it goes top-right
            // when the screen width is 1536, otherwise at the bottom. Other scenes get no banner.
            if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.SplashScene.ToString())
            {
                ChangeBannerAds(AdPosition.Top);
            }
            else if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.MainScreen.ToString())
            {
                if (Screen.currentResolution.width == 1536)
                {
                    ChangeBannerAds(AdPosition.TopRight);
                }
                else
                {
                    ChangeBannerAds(AdPosition.Bottom);
                }
            }
        }

        public void ShowInterstitialAd()
        {
            GoogleAdsScript.ShowInterstitialAds(reward);
        }


        void OnApplicationPause(bool pause)
        {
            if (!pause)
            {
                PlayerManagment.isSceneChange = true;
            }
        }

        /// <summary>
        /// RequestInterstitial does nothing while PlayerManagment.isAdsAlreadyRequesting is set,
        /// which stays true after a load, so an already loaded ad is kept and shown here. Otherwise
        /// a load starts and nothing is shown now.
        /// </summary>
        public void AdsRequest(bool Rewarded)
        {
            reward = Rewarded;
            GoogleAdsScript.RequestInterstitial();

            if (GoogleAdsScript.IsInterstitialAdReady())
            {
                ShowAd();
            }
            else
            {

            }
        }

        public void Call()
        {
            AdsRequest(false);
        }

        /// <summary>
        /// The rewarded video is tried first; if none is loaded, a rewarded interstitial is used
        /// instead, which grants coins when closed.
        /// </summary>
        public void AdsRequestRewarded()
        {
            GoogleAdsScript.Instance.RequestRewardBasedVideo();

            if (GoogleAdsScript.Instance.rewardBasedVideo.IsLoaded())
            {
                ShowRewardedAd();
            }
            else
            {
                AdsRequest(true);
            }
        }

        IEnumerator SceneChangedShowInterstitial()
        {
            yield return new WaitForSeconds(Convert.ToInt32(PlayerManagment.PageInterstitialDelay));
        }

        /// <summary>
        /// Returns true only while ads are enabled and a stored block time is under
        /// AdblockTimeInSec seconds old; past that window the key is cleared, so later calls return
        /// false without parsing. Example: block set at T with "600": at T+300 s true, at T+600 s
        /// cleared and false. AdblockTimeInSec must hold a number once a block time exists.
        /// </summary>
        public bool AdblockDeactived()
        {
            if (PlayerManagment.IsAdsShow) //If Ads true form Admin 
            {
                string AdblockMinSetTime = DatabaseScripts.GetData(EvtetixDatabaseKey.DatabaseKey.KPhoenixAdsBlockTime);

                if (AdblockMinSetTime != string.Empty)
                {
                    DateTime AdblockSetTime = new DateTime(Convert.ToInt64(AdblockMinSetTime));

                    if (DateTime.Now.Subtract(AdblockSetTime).TotalSeconds < Convert.ToDouble(PlayerManagment.AdblockTimeInSec))
                    {
                        return true;
                    }
                    else
                    {
                        DatabaseScripts.SetData(EvtetixDatabaseKey.DatabaseKey.KPhoenixAdsBlockTime, string.Empty, true);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                
            }
            else
            {
                return false;
            }
            
        }
        
        /// <summary>
        /// GoogleAdsScript.Update calls this after a click that led out of the app. It starts the
        /// block window and removes the banner.
        /// </summary>
        public void InterstitialAdsClick()
        {
            DatabaseScripts.SetData(EvtetixDatabaseKey.DatabaseKey.KPhoenixAdsBlockTime, DateTime.Now.Ticks.ToString(), true);
            RemoveAds();
        }

        /// <summary>
        /// Returns false whenever any value is stored under KIsAdsShow. Otherwise it records the
        /// install time on the first call and returns true once MinimumInterstitialShowInSec
        /// seconds have passed, defaulting the shared setting to 900. Example: installed at T,
        /// false at T+600 s, true at T+900 s.
        /// </summary>
        private bool InterstitialAdsMinmumTime()
        {
            string IsShowAds = DatabaseScripts.GetData(EvtetixDatabaseKey.DatabaseKey.KIsAdsShow);
            if (IsShowAds != string.Empty)
            {
                return false;
            }

            string AppInstalledTime = DatabaseScripts.GetData(EvtetixDatabaseKey.DatabaseKey.KAppInstalledTime);

            if (AppInstalledTime == string.Empty)
            {
                AppInstalledTime = DateTime.Now.Ticks.ToString();

                DatabaseScripts.SetData(EvtetixDatabaseKey.DatabaseKey.KAppInstalledTime, AppInstalledTime, true);
            }

            DateTime dstAppInstalledTime = new DateTime(Convert.ToInt64(AppInstalledTime));

            if (PlayerManagment.MinimumInterstitialShowInSec == string.Empty)
            {
                PlayerManagment.MinimumInterstitialShowInSec = "900";
            }

            if (DateTime.Now.Subtract(dstAppInstalledTime).TotalSeconds >= Convert.ToDouble(PlayerManagment.MinimumInterstitialShowInSec))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void ShowAd()
        {
             ShowInterstitialAd();            
        }

        public void ShowBannerAds()
        {
        }

        public void ShowRewardedAd()
        {
            GoogleAdsScript.Instance.UserOptToWatchAd();
        }
    }
}
