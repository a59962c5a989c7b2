/*
 * Each test starts on the home screen right after launch, with 1000 coins and no saved level. Most
 * tap a menu handler and read back the menu's texts, sprites, panels or PlayerPrefs. Tests of what
 * a later launch restores save PlayerPrefs to the file and call Launch again.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void HomeStart_RestoresSoundNameAndCoins()
    {
        GameManager menu = Find<GameManager>();
        Assert.Equal("1000", menu.Coins.text);
        // FirstTime is read with a default of 1, so a 0 shows that the first launch wrote it.
        Assert.Equal(0, PlayerPrefs.GetInt("FirstTime", 1));
        Assert.Equal("SoundOn", menu.Sound.sprite.name);
        Assert.False(menu.sound.mute);
        PlayerPrefs.Save();
        Launch();
        Assert.Equal("1000", Find<GameManager>().Coins.text);

        // Values saved before a relaunch are restored. Audio 1 mutes the menu sound, and the name
        // is shown after the prefix " Name : ", leading space included.
        PlayerPrefs.SetInt("Audio", 1);
        PlayerPrefs.SetString("Player Name", "Ann");
        PlayerPrefs.SetInt("Coin", 1500);
        PlayerPrefs.Save();
        Launch();
        menu = Find<GameManager>();
        Assert.True(menu.sound.mute);
        Assert.Equal("SoundOff", menu.Sound.sprite.name);
        Assert.Equal(" Name : Ann", menu.DName.text);
        Assert.Equal("1500", menu.Coins.text);
    }

    [Fact]
    public void PlayerName_IsSavedAndShown()
    {
        GameManager menu = Find<GameManager>();
        Tap(menu, "GetPlayerName", "Ann");
        Assert.Equal(" Name : Ann", menu.DName.text);
        Assert.Equal("Ann", PlayerPrefs.GetString("Player Name"));
    }

    [Fact]
    public void HomeSoundToggle_FlipsAndStores()
    {
        GameManager menu = Find<GameManager>();
        Tap(menu, "ChangeAudio");
        Assert.True(menu.sound.mute);
        Assert.Equal("SoundOff", menu.Sound.sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Tap(menu, "ChangeAudio");
        Assert.False(menu.sound.mute);
        Assert.Equal("SoundOn", menu.Sound.sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
    }

    [Fact]
    public void MenuPanels_OpenWithAnAdAndChangeLevelLoadsGameplay()
    {
        GameManager menu = Find<GameManager>();
        // Running 1.1 seconds lets an interstitial load. Each panel tap shows it and uses it up,
        // and the following frame brings a loaded one for the next tap.
        Host.Run(1.1f);
        var taps = new[] { ("OpenLevel", menu.LevelPanel), ("OpenTruck", menu.TruckPanel), ("OpenSetting", menu.SettingPanel), ("OpenStore", menu.StorePanel) };
        foreach (var (handler, panel) in taps)
        {
            InterstitialAd ad = GoogleAdsScript.interstitial;
            Assert.True(ad.IsLoaded());
            Tap(menu, handler);
            Assert.True(panel.activeSelf, handler);
            Assert.False(ad.IsLoaded(), handler);
            Host.Frame();
        }
        // After the four panels the home panel is hidden, and ChangeLevel loads the gameplay
        // scene.
        Assert.False(menu.homePanel.activeSelf);
        Tap(menu, "ChangeLevel");
        Assert.Equal("MainScreen", Scene);
    }

    [Fact]
    public void MenuCamera_TurnsOnSwipesOnlyWhileNoPanelShows()
    {
        CameraMotar camera = Find<GameManager>().cm;
        // A 200 swipe turns the camera to yaw 45 with x at -7.07, which equals -10 × sin 45°. Once
        // a panel is open, swap is false and a -200 swipe leaves the yaw at 45.
        Swipe(200);
        Assert.Equal(45f, camera.transform.eulerAngles.y, 3);
        Assert.Equal(-7.07f, camera.transform.position.x, 2);

        Tap(Find<GameManager>(), "OpenLevel");
        Assert.False(camera.swap);
        Swipe(-200);
        Assert.Equal(45f, camera.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void LevelList_MarksOpenLockedAndSavedLevels()
    {
        Sprites sprites = Find<Sprites>();
        // At launch only level 0 is open; levels 1 and 2 cost 500 and 2000.
        Assert.Equal(new[] { "Open", "Locked", "Locked" }, System.Array.ConvertAll(sprites.select, s => s.sprite.name));
        Assert.Equal(new[] { "0", "500", "2000" }, System.Array.ConvertAll(sprites.price, p => p.text));

        // With Level 1 saved, level 1 shows as current, and only the locked level keeps its price
        // label visible.
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.Save();
        Launch();
        sprites = Find<Sprites>();
        Assert.Equal(new[] { "Open", "Current", "Locked" }, System.Array.ConvertAll(sprites.select, s => s.sprite.name));
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(sprites.price, p => p.transform.parent.gameObject.activeSelf));
    }

    [Fact]
    public void ChooseLevel_BuysALockedLevelTheCoinsCover()
    {
        // Level 1 costs 500 of the 1000 coins. The 500 left is held in memory and saved, and level
        // 1 is saved as reached before gameplay loads.
        PlayLevel(1);
        Assert.Equal(500, GetterSetter.Coins);
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal("MainScreen", Scene);
    }

    [Fact]
    public void SelectLevel_DoesNothingForAnUnaffordableLevelAndPlaysAnOpenOne()
    {
        // Level 2 costs 2000, more than the 1000 held, so nothing changes. Open level 0 loads
        // without charge.
        PlayLevel(2);
        Assert.Equal("HomeScreen", Scene);
        Assert.Equal(1000, GetterSetter.Coins);
        Assert.Equal(1000, PlayerPrefs.GetInt("Coin"));

        PlayLevel(0);
        Assert.Equal("MainScreen", Scene);
        Assert.Equal(1000, GetterSetter.Coins);
    }

    [Fact]
    public void VehicleChange_ReplacesTheTruckFiveUnitsHigher()
    {
        // LevelNumber 2 picks Truck3. The old truck is replaced rather than kept, and the new one
        // stands at (0, 5, 0).
        GetterSetter.LevelNumber = 2;
        Tap(Find<Sprites>(), "VehicleChange");
        Assert.Equal("Truck3(Clone)", Truck.name);
        Assert.Equal(new Vector3(0, 5, 0), Truck.transform.position);
        Assert.Single(Host.Objects, o => o.tag == "Vehicle");
    }

    [Fact]
    public void ListScrolling_EasesTheScrollbarToEitherEnd()
    {
        // After one tap the bar sits between the ends. A second of frames brings it to 1 for up
        // and 0 for down.
        Tap(Find<GameManager>(), "OpenLevel");
        ButtonScrollingScript scrolling = Find<ButtonScrollingScript>();
        Scrollbar bar = scrolling.InventoryPanelScroll[0];
        foreach (var (handler, end) in new[] { ("ScrollInvUp", 1f), ("ScrollInvDown", 0f) })
        {
            Tap(scrolling, handler);
            Assert.InRange(bar.value, 0.01f, 0.99f);
            Host.Run(1f);
            Assert.Equal(end, bar.value);
        }
    }

    [Fact]
    public void SteeringSetting_StepsThroughTheThreeModes()
    {
        Tap(Find<GameManager>(), "OpenSetting");
        SettingScript setting = Find<SettingScript>();
        // Modes run Buttons, Tilt, Wheel. Wheel clears the accelerometer flag, stepping back to
        // Tilt clears the wheel flag, and Buttons leaves the accelerometer flag off.
        Tap(setting, "next");
        Assert.Equal("Tilt", setting.Controller.sprite.name);
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        Tap(setting, "next");
        Assert.Equal("Wheel", setting.Controller.sprite.name);
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Tap(setting, "Previous");
        Assert.Equal("Tilt", setting.Controller.sprite.name);
        Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
        Tap(setting, "Previous");
        Assert.Equal("Buttons", setting.Controller.sprite.name);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
    }

    [Fact]
    public void SettingScript_ClampsAtBothEnds()
    {
        Tap(Find<GameManager>(), "OpenSetting");
        SettingScript setting = Find<SettingScript>();
        // Previous at Buttons and next at Wheel stay where they are, so one step in from either
        // end lands on Tilt.
        Tap(setting, "Previous");
        Tap(setting, "next");
        Assert.Equal("Tilt", setting.Controller.sprite.name);
        Tap(setting, "next");
        Tap(setting, "next");
        Tap(setting, "Previous");
        Assert.Equal("Tilt", setting.Controller.sprite.name);
    }
}
