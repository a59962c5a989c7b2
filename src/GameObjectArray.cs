/*
 * Holds Inspector-assigned scene references: terrains, vehicles, spawn positions, result and menu
 * panels, reward texts and sound sprites. They are reached through the static instance that Awake
 * sets. Sound reads soundImage, SoundOn and SoundOff from it on every call, so this Awake must run
 * first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameObjectArray : MonoBehaviour
{
    public static GameObjectArray instance;
    public GameObject[] terrains_GO;
    public GameObject[] Vehicles_GO;
    public GameObject cube;


    public GameObject Location;
    public Transform[] Terrain1_Positions, Terrain2_Positions, Terrain3_Positions;


    public List<int> Terrain_Numbers;
    public List<int> Vehicle;

    public GameObject taskFailed;
    public GameObject taskCompleted;
    public GameObject SettingPanel;

    public GameObject PausePanel;

    // TXT
    public Text Reward;
    public Text extra;
    public Text total;
    public Image soundImage;
    public Sprite SoundOff;
    public Sprite SoundOn;

   
    void Awake()
    {
        instance = this;
    }


}
