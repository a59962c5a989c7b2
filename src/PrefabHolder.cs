/*
 * Builds a gameplay session. Awake reads the mute preference and registers the instance, then
 * takes the current level's allowed terrain and vehicle indices from LevelManager into
 * GameObjectArray. It spawns one randomly chosen terrain at the origin. TaskManager then places
 * the destination marker on a random spawn point of that terrain, and CarSpawner puts the first
 * allowed vehicle on a different point, recording its position for Restart. The remaining methods
 * are UI handlers that show panels, reload scene 1 or toggle sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PrefabHolder : MonoBehaviour
{
    public static PrefabHolder instance;
    public GameObject vehicalPosition;
    /// <summary>
    /// Spawn position of the vehicle, written by CarSpawner and used by Restart to put the car
    /// back.
    /// </summary>
    public Vector3 pos;
    Quaternion rot;

    private int terrainNum;
    /// <summary>
    /// Index of the destination spawn point. CarSpawner compares its own draw against it.
    /// </summary>
    private int randomNum;

    public bool mute;

    private void Awake()
    {
        int audio = PlayerPrefs.GetInt("Audio");
        Debug.Log(PlayerPrefs.GetInt("Audio"));
        // A stored 1 means muted. A stored 0, or a missing key (GetInt returns 0), means sound on,
        // the same encoding ChangeAudio sends.
        if (audio == 1)
        {
            mute = true;
        }
        else
        {
            mute = false;
        }
        instance = this;
        int levelNumber = GetterSetter.LevelNumber;
        Debug.Log("Level num :-  " + levelNumber);
        Debug.Log(", Level name :- " + LevelManager.instance.levels[levelNumber].LevelName);

        // LevelManager.instance must already exist when this Awake runs, and
        // GetterSetter.LevelNumber must be a valid index into its levels array.
        GameObjectArray.instance.Terrain_Numbers = LevelManager.instance.levels[levelNumber].ReturnSelectedTerrains();
        GameObjectArray.instance.Vehicle = LevelManager.instance.levels[levelNumber].ReturnSelectedVehicles();

        for (int i = 0; i < GameObjectArray.instance.Vehicle.Count; i++)
        {
            Debug.Log(GameObjectArray.instance.Terrain_Numbers[i]);
            Debug.Log(GameObjectArray.instance.Vehicle[i]);
        }

        // Random.Range with ints excludes the upper bound. For example, with Terrain_Numbers [0,
        // 2], choice is 0 or 1, selecting terrain 0 or 2. The level must allow at least one
        // terrain.
        int choice = Random.Range(0, GameObjectArray.instance.Terrain_Numbers.Count);
        Debug.Log("val" + choice);

        Instantiate(GameObjectArray.instance.terrains_GO[GameObjectArray.instance.Terrain_Numbers[choice]], new Vector3(0, 0, 0), Quaternion.identity);

        GetterSetter.TerrainNumber = GameObjectArray.instance.Terrain_Numbers[choice];

        terrainNum = GetterSetter.TerrainNumber;
        TaskManager(terrainNum);

        BriviRel.EvtetixAds.Instance.ShowBanner();
    }

    /// <summary>
    /// Only terrains 0, 1 and 2 have cases. Any other number spawns neither the destination nor the
    /// vehicle. The destination marker is rotated 90 degrees about Y.
    /// </summary>
    public void TaskManager(int terrainNum)
    {
        switch (terrainNum)
        {
            case 0:
                {
                    randomNum = Random.Range(0, GameObjectArray.instance.Terrain1_Positions.Length);

                    Instantiate(GameObjectArray.instance.Location, GameObjectArray.instance.Terrain1_Positions[randomNum].position,
                        Quaternion.Euler(new Vector3(0, 90, 0)));
                    CarSpawner(terrainNum);
                    break;
                }
            case 1:
                {
                    randomNum = Random.Range(0, GameObjectArray.instance.Terrain2_Positions.Length);
                    Instantiate(GameObjectArray.instance.Location, GameObjectArray.instance.Terrain2_Positions[randomNum].position,
                        Quaternion.Euler(new Vector3(0, 90, 0)));
                    CarSpawner(terrainNum);
                    break;
                }
            case 2:
                {
                    randomNum = Random.Range(0, GameObjectArray.instance.Terrain3_Positions.Length);
                    Instantiate(GameObjectArray.instance.Location, GameObjectArray.instance.Terrain3_Positions[randomNum].position,
                        Quaternion.Euler(new Vector3(0, 90, 0)));
                    CarSpawner(terrainNum);
                    break;
                }
        }
    }

    /// <summary>
    /// Always spawns the first allowed vehicle. It redraws by calling itself until the spawn index
    /// differs from the destination index, so the terrain needs at least two positions. Example:
    /// with 4 positions and the destination at 2, drawing 2 retries and drawing 3 spawns at point
    /// 3.
    /// </summary>
    public void CarSpawner(int terrainNum)
    {
        int vehicleIndex = GameObjectArray.instance.Vehicle[0];
        switch (terrainNum)
        {
            case 0:
                {
                    int random = Random.Range(0, GameObjectArray.instance.Terrain1_Positions.Length);
                    if (randomNum == random)
                    {
                        CarSpawner(terrainNum);
                    }
                    else
                    {
                        vehicalPosition = Instantiate(GameObjectArray.instance.Vehicles_GO[vehicleIndex], GameObjectArray.instance.Terrain1_Positions[random].position, Quaternion.identity);
                        pos = vehicalPosition.transform.position;
                        rot = vehicalPosition.transform.rotation;
                    }
                    break;
                }
            case 1:
                {
                    int random = Random.Range(0, GameObjectArray.instance.Terrain2_Positions.Length);
                    if (randomNum == random)
                    {
                        CarSpawner(terrainNum);
                    }
                    else
                    {
                        vehicalPosition = Instantiate(GameObjectArray.instance.Vehicles_GO[vehicleIndex], GameObjectArray.instance.Terrain2_Positions[random].position, Quaternion.identity);
                        pos = vehicalPosition.transform.position;
                        rot = vehicalPosition.transform.rotation;
                    }
                    break;
                }
            case 2:
                {
                    int random = Random.Range(0, GameObjectArray.instance.Terrain3_Positions.Length);
                    Debug.Log("Vehicle" + vehicleIndex);
                    if (randomNum == random)
                    {
                        CarSpawner(terrainNum);
                    }
                    else
                    {
                        vehicalPosition = Instantiate(GameObjectArray.instance.Vehicles_GO[vehicleIndex], GameObjectArray.instance.Terrain3_Positions[random].position, Quaternion.identity);
                        pos = vehicalPosition.transform.position;
                        rot = vehicalPosition.transform.rotation;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Requires a Vehicle-tagged object to be active. The controller is re-enabled, then the
    /// vehicle is deactivated while it is moved to the recorded spawn position with zero rotation,
    /// reactivated, and the failed popup is hidden.
    /// </summary>
    public void Restart()
    {
        GameObject vehicle = GameObject.FindGameObjectWithTag("Vehicle");
        Debug.Log(vehicle);
        vehicle.GetComponent<CarController>().enabled = true;
        vehicle.SetActive(false);
        vehicle.transform.position = pos;
        vehicle.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        vehicle.SetActive(true);
        GameObjectArray.instance.taskFailed.SetActive(false);

    }

    public void OpenFailedPopUp()
    {
        GameObjectArray.instance.taskFailed.SetActive(true);
    }

    public void OpenCompletedPopUp()
    {
        GameObjectArray.instance.taskCompleted.SetActive(true);
    }

    /// <summary>
    /// Reloads build index 1, which sets up a new session through Awake.
    /// </summary>
    public void Next()
    {
        SceneManager.LoadScene(1);
    }

    public void OpenSetting()
    {
        GameObjectArray.instance.SettingPanel.SetActive(true);
    }

    public void Pause()
    {
        Debug.Log("Hello");
        GameObjectArray.instance.PausePanel.SetActive(true);
    }

    /// <summary>
    /// Flips mute and passes 1 when muting and 0 when unmuting, the same values Awake reads from
    /// "Audio".
    /// </summary>
    public void ChangeAudio()
    {
        mute = !mute;
        if (mute)
        {
            AudioManager.Instance.SoundPreferance(1);
        }
        else
        {
            AudioManager.Instance.SoundPreferance(0);
        }


    }
}
