/*
 * Tests the game's services: the audio manager, ad unit choice by platform, interstitial, rewarded
 * and banner ads with their request guard, the pause after an ad click, the key-value store over
 * PlayerPrefs and the level data. Ad and store calls are mostly made directly on the service, with
 * platform, network and screen size set first on Application and Screen. RoundTrip plays level 0
 * and returns home through the pause menu, so a test can check which objects survive the scene
 * change.
 */
using System;
using System.IO;
using System.Linq;
using BriviRel;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using Key = EvtetixDatabaseKey.DatabaseKey;

public class ServicesTests : GameTest
{
    static void RoundTrip()
    {
        PlayLevel(0);
        Tap(PrefabHolder.instance, "Pause");
        Tap(Find<PauseScript>(), "Home");
        Host.Frame();
    }

    [Fact]
    public void AudioManager_PlaysStopsMutesAndStaysAcrossScenes()
    {
        // The theme starts looped at half volume. Background sound plays and stops by clip name,
        // and each Mute call applies the flag set just before it.
        AudioManager audio = AudioManager.Instance;
        AudioSource theme = audio.music[0].source;
        Assert.Equal("Theme", theme.clip.name);
        Assert.True(theme.loop);
        Assert.Equal(0.5f, theme.volume);
        audio.PlayBackgroundSound("Click");
        Assert.True(audio.backgroundSound.isPlaying);
        Assert.Equal("Click", audio.backgroundSound.clip.name);
        audio.StopBackgroundSound("Click");
        Assert.False(audio.backgroundSound.isPlaying);
        audio.isSoundMuted = true;
        audio.MuteSound();
        Assert.True(audio.backgroundSound.mute);
        audio.PlayMusicSound("Theme");
        Assert.True(theme.isPlaying);
        audio.isMusicMuted = true;
        audio.MuteMusic();
        Assert.True(theme.mute);
        // SoundPreferance stores its argument under Audio. After a round trip the same single
        // AudioManager remains.
        audio.SoundPreferance(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));

        RoundTrip();
        Assert.Same(audio, AudioManager.Instance);
        Assert.Single(Host.Components.OfType<AudioManager>());
    }

    [Fact]
    public void AudioManager_PlaysNoMusicWhileMuted()
    {
        // Audio 1 in PlayerPrefs is enough to keep the theme from playing.
        PlayerPrefs.SetInt("Audio", 1);
        AudioManager.Instance.PlayMusicSound("Theme");
        Assert.False(AudioManager.Instance.music[0].source.isPlaying);
    }

    [Fact]
    public void AdUnitIds_ForAndroidTestAds()
    {
        // At launch the ads give the Android test unit ids, so test ads are on from the start.
        Application.platform = RuntimePlatform.Android;
        EvtetixAds ads = EvtetixAds.Instance;
        Assert.Equal(PlayerManagment.p_AdsAndroidTestBannerId, ads.CurrentAdsId(EvtetixAds.AdsType.Banner));
        Assert.Equal(PlayerManagment.p_AdsAndroidTestInterstitialId, ads.CurrentAdsId(EvtetixAds.AdsType.Interstitial));
        Assert.Equal(PlayerManagment.p_AdsAndroidTestRewardedId, ads.CurrentAdsId(EvtetixAds.AdsType.Rewarded));
    }

    [Fact]
    public void CurrentAdsId_ByPlatformAndIsTest()
    {
        EvtetixAds ads = EvtetixAds.Instance;
        // Live ids depend on the platform, and the rewarded id on iPhone is empty. Linux, which is
        // neither Android nor iPhone, gets the iOS test interstitial id.
        ads.IsTest = false;
        Application.platform = RuntimePlatform.Android;
        Assert.Equal(PlayerManagment.AdsAndroidInterstitialId, ads.CurrentAdsId(EvtetixAds.AdsType.Interstitial));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Equal(PlayerManagment.AdsiOSBannerId, ads.CurrentAdsId(EvtetixAds.AdsType.Banner));
        Assert.Equal("", ads.CurrentAdsId(EvtetixAds.AdsType.Rewarded));
        ads.IsTest = true;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Assert.Equal(PlayerManagment.p_AdsiOSTestInterstitialId, ads.CurrentAdsId(EvtetixAds.AdsType.Interstitial));
    }

    [Fact]
    public void Interstitials_LoadShowAndAClickStartsTheAdPause()
    {
        PlayLevel(0);
        // There is no interstitial right at level start. After 1.1 seconds one is loaded and the
        // requesting flag is set.
        Assert.Null(GoogleAdsScript.interstitial);
        Host.Run(1.1f);
        InterstitialAd ad = GoogleAdsScript.interstitial;
        Assert.True(ad.IsLoaded());
        Assert.True(PlayerManagment.isAdsAlreadyRequesting);
        // Showing it with false uses the ad up, clears the flag and pays no coins. The next frame
        // requests a new one.
        EvtetixAds.Instance.AdsRequest(false);
        Assert.False(ad.IsLoaded());
        Assert.False(PlayerManagment.isAdsAlreadyRequesting);
        Assert.Equal(1000, GetterSetter.Coins);
        Host.Frame();
        Assert.NotSame(ad, GoogleAdsScript.interstitial);

        // Leaving the app from an ad stores the ad-pause start time, and by the next frame the
        // banner is destroyed.
        GoogleAdsScript.HandleInterstitialLeftApplication(null, EventArgs.Empty);
        Host.Frame();
        Assert.NotEqual("", DatabaseScripts.GetData(Key.KPhoenixAdsBlockTime));
        Assert.True(GoogleAdsScript.bannerView.destroyed);
    }

    [Fact]
    public void GoogleAdsScript_GuardsARequestUntilTheLoadFails()
    {
        // Without network, a second request while the first is pending keeps the same ad. Once the
        // load fails on the next frame the flag clears, and a new request makes a new ad.
        Application.internetReachability = NetworkReachability.NotReachable;
        GoogleAdsScript.RequestInterstitial();
        InterstitialAd ad = GoogleAdsScript.interstitial;
        GoogleAdsScript.RequestInterstitial();
        Assert.Same(ad, GoogleAdsScript.interstitial);
        Host.Frame();
        Assert.False(PlayerManagment.isAdsAlreadyRequesting);
        GoogleAdsScript.RequestInterstitial();
        Assert.NotSame(ad, GoogleAdsScript.interstitial);
    }

    [Fact]
    public void Rewarded_ShowsAVideoElseAnInterstitialWorth500Coins()
    {
        int rewards = 0;
        // The first rewarded request plays a video, fires one reward and leaves the interstitial
        // loaded. The second fires no reward event, shows the interstitial and pays 500, so 1000 +
        // 500 = 1500 is saved and shown.
        RewardBasedVideoAd.Instance.OnAdRewarded += (sender, reward) => rewards++;
        Host.Run(1.1f);
        EvtetixAds.Instance.AdsRequestRewarded();
        Assert.Equal(1, rewards);
        Assert.True(GoogleAdsScript.interstitial.IsLoaded());

        EvtetixAds.Instance.AdsRequestRewarded();
        Assert.Equal(1, rewards);
        Assert.False(GoogleAdsScript.interstitial.IsLoaded());
        Assert.Equal(1500, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("1500", Sprites.Instance.Coins.text);
    }

    [Fact]
    public void Banner_ByScreenWidthThenHiddenAndRemoved()
    {
        // On the home screen no banner appears. In a level, a screen 1536 wide puts it top right,
        // where the launch size put it at the bottom.
        EvtetixAds.Instance.ShowBanner();
        Assert.Null(GoogleAdsScript.bannerView);
        PlayLevel(0);
        Screen.currentResolution = new Resolution { width = 1536, height = 2048 };
        EvtetixAds.Instance.ShowBanner();
        Assert.Equal(AdPosition.TopRight, GoogleAdsScript.bannerView.position);
        EvtetixAds.Instance.HideBannerAd();
        Assert.False(GoogleAdsScript.bannerView.visible);
        EvtetixAds.Instance.RemoveAds();
        Assert.True(GoogleAdsScript.bannerView.destroyed);
    }

    [Fact]
    public void ShowBanner_ShowsNoneWithoutNetwork()
    {
        // Without network a level start shows no banner.
        Application.internetReachability = NetworkReachability.NotReachable;
        PlayLevel(0);
        Assert.Null(GoogleAdsScript.bannerView);
    }

    [Fact]
    public void AdPause_LastsAdblockTimeInSecThenClears()
    {
        // A click starts a 3600-second pause. A start time stored 7200 seconds back, as ticks in a
        // string, ends the pause and clears the key to empty.
        PlayerManagment.AdblockTimeInSec = "3600";
        EvtetixAds.Instance.InterstitialAdsClick();
        Assert.True(EvtetixAds.Instance.AdblockDeactived());
        DatabaseScripts.SetData(Key.KPhoenixAdsBlockTime, DateTime.Now.AddSeconds(-7200).Ticks.ToString());
        Assert.False(EvtetixAds.Instance.AdblockDeactived());
        Assert.Equal("", DatabaseScripts.GetData(Key.KPhoenixAdsBlockTime));
    }

    [Fact]
    public void SavedData_SetGetDeleteAndClear()
    {
        // SetData reaches the prefs file without any Save call. Deleting a key that is absent
        // passes.
        DatabaseScripts.SetData(Key.KIsAdsShow, "no");
        DatabaseScripts.SetDataWithoutKey("Custom", "7");
        Assert.Equal("no", DatabaseScripts.GetData(Key.KIsAdsShow));
        Assert.Equal("7", DatabaseScripts.GetDataWithoutKey("Custom"));
        Assert.Contains("KIsAdsShow", File.ReadAllText(Host.PrefsFile));
        DatabaseScripts.DeleteData(Key.KIsAdsShow);
        DatabaseScripts.DeleteDataWithoutKey("Custom");
        DatabaseScripts.DeleteData(Key.KAdsiOSBannerId);
        Assert.Equal("", DatabaseScripts.GetData(Key.KIsAdsShow));
        Assert.Equal("", DatabaseScripts.GetDataWithoutKey("Custom"));
        // ClearAllData(false) keeps FirstTime at 0. With true it is gone, so the default 1 is
        // read.
        DatabaseScripts.ClearAllData(false);
        Assert.Equal(0, PlayerPrefs.GetInt("FirstTime", 1));
        DatabaseScripts.ClearAllData(true);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime", 1));
    }

    [Fact]
    public void LevelData_DecodesFlagBitsAndLevelManagerStays()
    {
        // Flags 5, bits 0 and 2, give terrains 0 and 2. Flags 6, bits 1 and 2, give vehicles 1 and
        // 2. No flags give an empty list.
        LevelDetails level = new LevelDetails { terrain = (LevelDetails.Level_Terrain)5, vehicles = (LevelDetails.Vehicle)6 };
        Assert.Equal(new[] { 0, 2 }, level.ReturnSelectedTerrains());
        Assert.Equal(new[] { 1, 2 }, level.ReturnSelectedVehicles());
        Assert.Empty(new LevelDetails().ReturnSelectedTerrains());

        // LevelManager survives a scene round trip as the same single instance.
        LevelManager first = LevelManager.instance;
        RoundTrip();
        Assert.Same(first, LevelManager.instance);
        Assert.Single(Host.Components.OfType<LevelManager>());
    }
}
