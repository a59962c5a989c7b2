/*
 * Drives a level of the gameplay scene. The constructor picks level 0 on the home screen, so each
 * test starts with the first truck spawned and the 1000 coins held at launch. Tests fake arrivals,
 * crashes and contacts, or tap pause and popup handlers, then read back the truck, panels, saved
 * coins and ads. Others set throttle on the truck's controller and run frames to check its inputs,
 * engine sound and the minimap camera.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
    public GameplayTests()
    {
        PlayLevel(0);
    }

    CarController Car
    {
        get { return Truck.GetComponent<CarController>(); }
    }

    [Fact]
    public void LevelStart_SpawnsTerrainDestinationAndTruckAndShowsTheBanner()
    {
        GameObjectArray scene = GameObjectArray.instance;
        // Level 0 uses terrain number 0 only, which spawns Terrain1. The destination and the truck
        // sit on different points of its position list.
        Assert.Equal(new[] { 0 }, scene.Terrain_Numbers);
        Assert.Equal("Terrain1(Clone)", GameObject.FindGameObjectWithTag("Terrain").name);
        Vector3[] points = scene.Terrain1_Positions.Select(p => p.position).ToArray();
        Vector3 destination = GameObject.FindGameObjectWithTag("Destination").transform.position;
        Assert.Contains(destination, points);
        Assert.Equal("Truck1(Clone)", Truck.name);
        Assert.Contains(Truck.transform.position, points);
        Assert.NotEqual(destination, Truck.transform.position);
        Assert.False(PrefabHolder.instance.mute);
        Assert.Equal(AdPosition.Bottom, GoogleAdsScript.bannerView.position);
        Assert.True(GoogleAdsScript.bannerView.visible);
    }

    [Fact]
    public void Arrival_StopsTheTruckAndPaysTheReward()
    {
        Touch<LocationReached>("OnTriggerEnter", "Destination");
        Assert.True(Truck.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Car.enabled);
        Assert.Null(GameObject.FindGameObjectWithTag("Arrow"));
        // Level 0 pays 200 on top of the 1000 held at launch, giving 1200. The popup shows reward
        // 200, extra 000 and total 1200.
        Assert.Equal(1200, PlayerPrefs.GetInt("Coin"));
        GameObjectArray scene = GameObjectArray.instance;
        Assert.Equal(new[] { "200", "000", "1200" }, new[] { scene.Reward.text, scene.extra.text, scene.total.text });
        Assert.True(scene.taskCompleted.activeSelf);
    }

    [Fact]
    public void LocationReached_PaysOnceOnlyAndNothingPastLevelTwo()
    {
        // A second arrival at the same destination pays nothing more.
        Touch<LocationReached>("OnTriggerEnter", "Destination");
        Touch<LocationReached>("OnTriggerEnter", "Destination");
        Assert.Equal(1200, PlayerPrefs.GetInt("Coin"));

        LevelDetails[] levels = LevelManager.instance.levels;
        // Adds a level 3 worth 900 that reuses level 0's terrain and vehicles, so the reloaded
        // scene can still spawn them. Arriving there pays nothing: the total stays 1200 and no
        // completed panel opens, though the car is still stopped.
        LevelManager.instance.levels = levels.Append(new LevelDetails { LevelNumber = 3, reward = 900, terrain = levels[0].terrain, vehicles = levels[0].vehicles }).ToArray();
        GetterSetter.LevelNumber = 3;
        Tap(PrefabHolder.instance, "Next");
        Touch<LocationReached>("OnTriggerEnter", "Destination");
        Assert.Equal(1200, GetterSetter.Coins);
        Assert.False(GameObjectArray.instance.taskCompleted.activeSelf);
        Assert.False(Car.enabled);
    }

    [Fact]
    public void Crash_OpensTheFailedPopupAndStopsTheTruck()
    {
        // A truck moving at speed 5, from (3, 0, 4), hits the terrain. The failed panel opens and
        // its velocity is set to zero.
        Truck.GetComponent<Rigidbody>().velocity = new Vector3(3, 0, 4);
        Touch<MissionFailedScript>("OnTriggerEnter", "Terrain");
        Assert.True(GameObjectArray.instance.taskFailed.activeSelf);
        Assert.False(Car.enabled);
        Assert.Equal(new Vector3(0, 0, 0), Truck.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void Retry_PutsTheTruckBackUnderControl()
    {
        Touch<MissionFailedScript>("OnTriggerEnter", "Terrain");
        // Moves and turns the truck so that Restart must restore both the position pos and the
        // identity rotation.
        Truck.transform.position = new Vector3(7, 1, 7);
        Truck.transform.rotation = Quaternion.Euler(0, 90, 0);
        Tap(PrefabHolder.instance, "Restart");
        Assert.Equal(PrefabHolder.instance.pos, Truck.transform.position);
        Assert.Equal(Quaternion.identity, Truck.transform.rotation);
        Assert.True(Car.enabled);
        Assert.False(GameObjectArray.instance.taskFailed.activeSelf);
    }

    [Fact]
    public void InGamePanels_OpenAndNextReloads()
    {
        GameObjectArray scene = GameObjectArray.instance;
        PrefabHolder holder = PrefabHolder.instance;
        // Each in-game handler opens its own panel. Next then reloads the gameplay scene, which
        // brings a new PrefabHolder and a hidden completed panel.
        foreach (var (handler, panel) in new[] { ("Pause", scene.PausePanel), ("OpenSetting", scene.SettingPanel), ("OpenFailedPopUp", scene.taskFailed), ("OpenCompletedPopUp", scene.taskCompleted) })
        {
            Tap(holder, handler);
            Assert.True(panel.activeSelf, handler);
        }
        Tap(holder, "Next");
        Assert.NotSame(holder, PrefabHolder.instance);
        Assert.False(GameObjectArray.instance.taskCompleted.activeSelf);
        Assert.Equal("MainScreen", Scene);
    }

    [Fact]
    public void InGameSoundToggle_Stores()
    {
        // Audio holds 1 for sound off and 0 for on, as the engine-sound test shows; each tap flips
        // it.
        Tap(PrefabHolder.instance, "ChangeAudio");
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Tap(PrefabHolder.instance, "ChangeAudio");
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
    }

    [Fact]
    public void PauseMenu_RestartHomeAndContinue()
    {
        Tap(PrefabHolder.instance, "Pause");
        PauseScript pause = Find<PauseScript>();
        Time.timeScale = 0.5f;
        Tap(pause, "Continue");
        Assert.Equal(1f, Time.timeScale);

        PrefabHolder holder = PrefabHolder.instance;
        // Restart clears the ad-shown flag, requests an interstitial and reloads the scene.
        PlayerManagment.AdsShowed = true;
        Tap(pause, "Restart");
        Assert.False(PlayerManagment.AdsShowed);
        Assert.NotNull(GoogleAdsScript.interstitial);
        Assert.NotSame(holder, PrefabHolder.instance);

        Tap(PrefabHolder.instance, "Pause");
        Tap(Find<PauseScript>(), "Home");
        Assert.Equal("HomeScreen", Scene);
    }

    [Fact]
    public void Parking_PinsTheDestinationOnTheTerrain()
    {
        // Once the destination touches the terrain, gravity is turned off and it becomes
        // kinematic, so it stays where it landed.
        Touch<ParkingController>("OnCollisionEnter", "Terrain");
        Rigidbody body = GameObject.FindGameObjectWithTag("Destination").GetComponent<Rigidbody>();
        Assert.False(body.useGravity);
        Assert.True(body.isKinematic);
    }

    [Fact]
    public void DrivingInput_SetsDirectionAndRpmFromTheThrottle()
    {
        // Full throttle sets the direction forward and the engine to maxRpm within one frame. No
        // throttle gives direction 0 and minRpm.
        Car.inputs.gasInput = 1f;
        Host.Frame();
        Assert.Equal(1f, Car.inputs.direction);
        Assert.Equal(Car.engine.maxRpm, Car.engine.currentRpm);
        Car.inputs.gasInput = 0f;
        Host.Frame();
        Assert.Equal(0f, Car.inputs.direction);
        Assert.Equal(Car.engine.minRpm, Car.engine.currentRpm);
    }

    [Fact]
    public void Inputs_FilterThrottleAndBrake()
    {
        // With direction 1, throttle and brake pass through. With direction 0 under automatic gear
        // they swap, giving gas 0.3 and brake 0.8, and cutGas zeroes both.
        Inputs inputs = new Inputs { gasInput = 0.8f, brakeInput = 0.3f, direction = 1f };
        Assert.Equal(0.8f, inputs._gasInput);
        Assert.Equal(0.3f, inputs._brakeInput);
        inputs.direction = 0f;
        Assert.Equal(0.3f, inputs._gasInput);
        Assert.Equal(0.8f, inputs._brakeInput);
        inputs.cutGas = true;
        Assert.Equal(0f, inputs._gasInput);
        Assert.Equal(0f, inputs._brakeInput);

        // Under manual gear the swap stops and cutGas zeroes only the throttle, leaving brake at
        // 0.3. A gear change, or a fuelInput of 0.25, also gives no throttle.
        RCC_Settings.Instance.useAutomaticGear = false;
        Assert.Equal(0f, inputs._gasInput);
        Assert.Equal(0.3f, inputs._brakeInput);
        inputs.cutGas = false;
        Assert.Equal(0.8f, inputs._gasInput);
        inputs.changingGear = true;
        Assert.Equal(0f, inputs._gasInput);
        inputs.changingGear = false;
        inputs.fuelInput = 0.25f;
        Assert.Equal(0f, inputs._gasInput);

        inputs.reverse = true;
        // Main is called with null here and still turns direction to -1 while reverse is set.
        inputs.Main(null);
        Assert.Equal(-1f, inputs.direction);
    }

    [Fact]
    public void EngineSound_FollowsRpmOrMutes()
    {
        Car.inputs.gasInput = 1f;
        // After one second of full throttle the engine pitch lies between 2 and 2.6 and the volume
        // near 0.475. The turbine sound sits at 0.1.
        Host.Run(1f);
        AudioSource engine = Car.engine.sound;
        Assert.InRange(engine.pitch, 2f, 2.6f);
        Assert.InRange(engine.volume, 0.47f, 0.48f);
        Assert.Equal(0.1f, Car.engine.turbine.sound.volume, 3);
        Assert.False(engine.mute);
        Assert.Equal("SoundOn", GameObjectArray.instance.soundImage.sprite.name);

        // Audio 1, written straight to PlayerPrefs, mutes the engine and switches the sprite by
        // the next frame.
        PlayerPrefs.SetInt("Audio", 1);
        Host.Frame();
        Assert.True(engine.mute);
        Assert.Equal("SoundOff", GameObjectArray.instance.soundImage.sprite.name);

        // Without an engine sound, Main still runs and brings the sprite back to SoundOn once
        // Audio is 0.
        Car.engine.sound = null;
        Car.sound.Main(Car);
        PlayerPrefs.SetInt("Audio", 0);
        Car.sound.Main(Car);
        Assert.Equal("SoundOn", GameObjectArray.instance.soundImage.sprite.name);
    }

    [Fact]
    public void Sound_InSlowMotionScalesPitchWithTime()
    {
        Car.inputs.gasInput = 1f;
        // At half time scale the pitch after two seconds, 1 to 1.3, is about half the 2 to 2.6
        // reached at normal speed.
        Time.timeScale = 0.5f;
        Host.Run(2f);
        Assert.InRange(Car.engine.sound.pitch, 1f, 1.3f);
    }

    [Fact]
    public void Minimap_FollowsTheTruckFromAbove()
    {
        // The camera sits 30 units above the truck, moving from (10, 2, 5) to (10, 32, 5). It is
        // pitched 90 degrees to look down and turned with the truck's yaw of 30.
        Truck.transform.position = new Vector3(10, 2, 5);
        Truck.transform.rotation = Quaternion.Euler(0, 30, 0);
        Host.Frame();
        Transform camera = Find<minimap>().transform;
        Assert.Equal(new Vector3(10, 32, 5), camera.position);
        Assert.Equal(new Vector3(90, 30, 0), camera.eulerAngles);
    }

    [Fact]
    public void FrameCap_IsThirtyFramesASecond()
    {
        Assert.Equal(30, Application.targetFrameRate);
    }
}
