/*
 * Drives the level select screen. Awake loads the last opened level from the "Level" pref into
 * GetterSetter.LevelNumber and refreshes the buttons. SelectLevel buys a locked level when enough
 * coins are held, or enters an open one; either way it saves the level number and loads scene 1.
 * Only the coin total and the level number are written to PlayerPrefs; the Open status is changed
 * in LevelManager's in-memory table.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Sprites : MonoBehaviour
{
    public static Sprites Instance;
    public Image[] select;
    public Text[] price;
    public Sprite[] levelStatus;
    public GameObject[] vehicles;
    public Text Coins;
    private LevelDetails[] level;

    private void Awake()
    {
        Instance = this;
        GetterSetter.LevelNumber = PlayerPrefs.GetInt("Level");
        CheckLevelStatus();
    }

    /// <summary>
    /// A level that is locked and too expensive falls through both branches, so nothing happens.
    /// Example: with 300 coins and a cost of 200, the level is bought, 100 coins are left and scene
    /// 1 loads.
    /// </summary>
    public void SelectLevel(int number)
    {
        int coins = GetterSetter.Coins;
        level = LevelManager.instance.levels;
        if(coins >= level[number].LevelCost && level[number].levelStatus == LevelDetails.Status.Locked)
        {
            coins -= level[number].LevelCost;
            GetterSetter.Coins = coins;
            Debug.Log(coins);
            Coins.text = coins.ToString();
            level[number].levelStatus = LevelDetails.Status.Open;
            PlayerPreferenceScript.SaveCoins();
            GetterSetter.LevelNumber = number;
            PlayerPreferenceScript.SaveOpenLevel(number);
            SceneManager.LoadScene(1);
        }
        else if(level[number].levelStatus == LevelDetails.Status.Open)
        {
            GetterSetter.LevelNumber = number;
            PlayerPreferenceScript.SaveOpenLevel(number);
            SceneManager.LoadScene(1);
        }
    }

    /// <summary>
    /// Sprite 0 marks open, 1 the current level and 2 locked. Example: with openLevel 2, buttons 0
    /// to 2 get sprite 0 and hidden price labels, then button LevelNumber gets sprite 1. With
    /// openLevel 0, only the first loop runs.
    /// </summary>
    public void CheckLevelStatus()
    {
        int openLevel = PlayerPrefs.GetInt("Level");
        Debug.Log("OpendLevel" + openLevel);
        for (int i = 0; i < select.Length; i++)
        {
            if (LevelManager.instance.levels[i].levelStatus == LevelDetails.Status.Open)
            {
                select[i].sprite = levelStatus[0];
                price[i].text = LevelManager.instance.levels[i].LevelCost.ToString();
            }
            else
            {
                select[i].sprite = levelStatus[2];
                price[i].text = LevelManager.instance.levels[i].LevelCost.ToString();
            }

        }

        if (openLevel > 0)
        {
            for (int i = 0; i <= openLevel; i++)
            {
                select[i].sprite = levelStatus[0];
                price[i].transform.parent.gameObject.SetActive(false);
                
            }
            Debug.Log(GetterSetter.LevelNumber);
            select[GetterSetter.LevelNumber].sprite = levelStatus[1];
            price[GetterSetter.LevelNumber].transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the old transform can still be read. The
    /// replacement spawns 5 units above it with the same rotation.
    /// </summary>
    public void VehicleChange()
    {
        GameObject vehicle = GameObject.FindGameObjectWithTag("Vehicle");
        Destroy(vehicle);
        Instantiate(vehicles[GetterSetter.LevelNumber], (vehicle.transform.position + new Vector3(0, 5, 0)), vehicle.transform.rotation);

    }
}
