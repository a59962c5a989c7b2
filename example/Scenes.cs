// The build's two scenes as their scene files would hold them, with placeholder art and sound:
// 0 the home menu, 1 the gameplay (MainScreen). Objects come alive in the order they are made here.
using UnityEngine;
using UnityEngine.UI;
using BriviRel;

public static class Scenes
{
    public static void Register()
    {
        Host.AddScene(0, "HomeScreen", Home);
        Host.AddScene(1, PlayerManagment.SceneNames.MainScreen.ToString(), Gameplay);
    }

    static void Home()
    {
        Make("LevelManager").AddComponent<LevelManager>().levels = new[]
        {
            Level(0, 0, 200, 1, 1),
            Level(1, 500, 300, 3, 2),
            Level(2, 2000, 400, 7, 4)
        };
        GameObject ads = Make("Ads");
        ads.AddComponent<EvtetixAds>();
        ads.AddComponent<GoogleAdsScript>();
        AudioManager audio = Make("AudioManager").AddComponent<AudioManager>();
        audio.sound = new[] { new SoundDatabase { Name = "Click", clip = Clip("Click"), Volume = 1f } };
        audio.music = new[] { new SoundDatabase { Name = "Theme", clip = Clip("Theme"), Volume = 0.5f, Loop = true } };
        audio.backgroundSound = audio.gameObject.AddComponent<AudioSource>();

        CameraMotar camera = Make("Main Camera").AddComponent<CameraMotar>();
        camera.transform.position = new Vector3(0, 5, -10);
        camera.lookAt = Make("Truck", null, "Vehicle").transform;

        GameObject canvas = Make("Canvas");
        canvas.AddComponent<OptimizationScript>();
        GameManager menu = canvas.AddComponent<GameManager>();
        menu.homePanel = Make("HomePanel", canvas.transform);
        menu.LevelPanel = Panel("LevelPanel", canvas.transform);
        menu.TruckPanel = Panel("TruckPanel", canvas.transform);
        menu.SettingPanel = Panel("SettingPanel", canvas.transform);
        menu.StorePanel = Panel("StorePanel", canvas.transform);
        menu.DName = Label("Name", menu.homePanel.transform);
        menu.Coins = Label("Coins", canvas.transform);
        menu.cm = camera;
        menu.sound = Sound(canvas, "Menu");
        menu.soundOn = Art("SoundOn");
        menu.soundOff = Art("SoundOff");
        menu.Sound = Make("SoundButton", menu.homePanel.transform).AddComponent<Image>();

        Sprites sprites = canvas.AddComponent<Sprites>();
        sprites.select = new Image[3];
        sprites.price = new Text[3];
        sprites.vehicles = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            sprites.select[i] = Make("Level" + (i + 1), menu.LevelPanel.transform).AddComponent<Image>();
            sprites.price[i] = Label("Price", Make("PriceTag", sprites.select[i].transform).transform);
            sprites.vehicles[i] = Host.Prefab(Make("Truck" + (i + 1), null, "Vehicle"));
        }
        sprites.levelStatus = new[] { Art("Open"), Art("Current"), Art("Locked") };
        sprites.Coins = menu.Coins;

        menu.LevelPanel.AddComponent<ButtonScrollingScript>().InventoryPanelScroll = new[] { Make("Scrollbar", menu.LevelPanel.transform).AddComponent<Scrollbar>() };
        SettingScript setting = menu.SettingPanel.AddComponent<SettingScript>();
        setting.ControllerSprites = new[] { Art("Buttons"), Art("Tilt"), Art("Wheel") };
        setting.Controller = Make("Controller", menu.SettingPanel.transform).AddComponent<Image>();
        setting.Controller.sprite = setting.ControllerSprites[0];
    }

    static void Gameplay()
    {
        GameObjectArray scene = Make("GameObjectArray").AddComponent<GameObjectArray>();
        scene.terrains_GO = new GameObject[3];
        scene.Vehicles_GO = new GameObject[3];
        Transform[][] points = new Transform[3][];
        for (int i = 0; i < 3; i++)
        {
            scene.terrains_GO[i] = Make("Terrain" + (i + 1), null, "Terrain");
            scene.terrains_GO[i].AddComponent<Collider>();
            points[i] = new Transform[3];
            for (int j = 0; j < 3; j++)
            {
                points[i][j] = Make("SpawnPoint", scene.terrains_GO[i].transform).transform;
                points[i][j].position = new Vector3(40 * j - 40, 0, 20 * i);
            }
            Host.Prefab(scene.terrains_GO[i]);
            scene.Vehicles_GO[i] = Host.Prefab(Truck(i));
        }
        scene.Terrain1_Positions = points[0];
        scene.Terrain2_Positions = points[1];
        scene.Terrain3_Positions = points[2];

        scene.Location = Make("Destination", null, "Destination");
        scene.Location.AddComponent<Collider>();
        scene.Location.AddComponent<Rigidbody>();
        scene.Location.AddComponent<ParkingController>();
        Host.Prefab(scene.Location);

        GameObject canvas = Make("Canvas");
        scene.taskFailed = Panel("FailedPopUp", canvas.transform);
        scene.taskCompleted = Panel("CompletedPopUp", canvas.transform);
        scene.Reward = Label("Reward", scene.taskCompleted.transform);
        scene.extra = Label("Extra", scene.taskCompleted.transform);
        scene.total = Label("Total", scene.taskCompleted.transform);
        scene.SettingPanel = Panel("SettingPanel", canvas.transform);
        scene.PausePanel = Panel("PausePanel", canvas.transform);
        scene.PausePanel.AddComponent<PauseScript>().SettingPanel = scene.SettingPanel;
        scene.soundImage = Make("SoundButton", canvas.transform).AddComponent<Image>();
        scene.SoundOn = Art("SoundOn");
        scene.SoundOff = Art("SoundOff");

        Make("Arrow", null, "Arrow");
        Make("PrefabHolder").AddComponent<PrefabHolder>();
    }

    static GameObject Truck(int number)
    {
        GameObject truck = Make("Truck" + (number + 1), null, "Vehicle");
        truck.AddComponent<Rigidbody>();
        CarController car = truck.AddComponent<CarController>();
        car.engine.sound = Sound(truck, "Engine");
        car.engine.hasTurbine = true;
        car.engine.turbine.sound = Sound(truck, "Turbine");
        truck.AddComponent<LocationReached>();
        truck.AddComponent<MissionFailedScript>();
        Make("MinimapCamera", truck.transform).AddComponent<minimap>().player = truck.transform;
        return truck;
    }

    static LevelDetails Level(int number, int cost, int reward, int terrains, int vehicles)
    {
        return new LevelDetails
        {
            LevelName = "Level " + (number + 1), LevelNumber = number, LevelCost = cost, reward = reward,
            levelStatus = cost == 0 ? LevelDetails.Status.Open : LevelDetails.Status.Locked,
            terrain = (LevelDetails.Level_Terrain)terrains, vehicles = (LevelDetails.Vehicle)vehicles
        };
    }

    static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        return o;
    }

    static GameObject Panel(string name, Transform parent)
    {
        GameObject panel = Make(name, parent);
        panel.SetActive(false);
        return panel;
    }

    static Text Label(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static AudioSource Sound(GameObject owner, string clip)
    {
        AudioSource source = owner.AddComponent<AudioSource>();
        source.clip = Clip(clip);
        return source;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }
}
