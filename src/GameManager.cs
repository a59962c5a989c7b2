/*
 * Drives the home menu: Start restores the mute state, player name and coin count from
 * PlayerPrefs, grants 1000 coins on a first run, and copies the balance into GetterSetter. The
 * button handlers show the level, truck, setting or store panels according to their bool flags,
 * and ChangeLevel loads scene index 1. FixedUpdate sets cm.swap to false while any of the four
 * panels is active. ChangeAudio toggles mute, swaps the icon and passes the choice to
 * AudioManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using BriviRel;

public class GameManager : MonoBehaviour
{
    public GameObject LevelPanel;
    public GameObject TruckPanel;
    public GameObject SettingPanel;
    public GameObject StorePanel;
    public GameObject homePanel;
    public Text DName;
    public Text Coins;
    int coins;
    public CameraMotar cm;
    public AudioSource sound;
    public bool mute;
    public Sprite soundOn;
    public Sprite soundOff;
    public Image Sound;

    public int firstTime;



    public bool truck = true;
    public bool level = true;
    public bool setting = true;
    public bool store = true;

    private void Start()
    {
        // A stored value of 1 means muted. Any other value, including 0 when the key is missing,
        // leaves sound on.
        int audio = PlayerPrefs.GetInt("Audio");
        Debug.Log(PlayerPrefs.GetInt("Audio"));
        if (audio == 1)
        {
            sound.mute = true;
            Sound.sprite = soundOff;
            mute = true;
        }

        else
        {
            sound.mute = false;
            Sound.sprite = soundOn;
            mute = false;
        }
        DName.text = " Name : " + PlayerPrefs.GetString("Player Name");

        coins = PlayerPrefs.GetInt("Coin");
        // A missing key defaults to 1, so a fresh install counts as a first run: coins become
        // 1000, are saved under "Coin", and 0 is passed to PlayerPreferenceScript.FirstTimePlayed.
        firstTime = PlayerPrefs.GetInt("FirstTime", 1);
        if (firstTime == 1)
        {
            firstTime = 0;
            coins = 1000;
            PlayerPreferenceScript.FirstTimePlayed("FirstTime", firstTime);
            PlayerPrefs.SetInt("Coin", coins);
        }

        // This assignment comes after the first-run branch, so GetterSetter receives the granted
        // 1000 rather than the stored 0.
        GetterSetter.Coins = coins;
        Coins.text = coins.ToString();
    }
    public void ChangeLevel()
    {

        EvtetixAds.Instance.AdsRequest(false);

        SceneManager.LoadScene(1);
    }
    public void OpenLevel()
    {
        PlayerManagment.AdsShowed = false;
        EvtetixAds.Instance.AdsRequest(false);
        // When level is false, the button hides the level panel and shows home instead.
        if (level)
        {
            LevelPanel.SetActive(true);
            homePanel.SetActive(false);
        }
        else
        {
            LevelPanel.SetActive(false);
            homePanel.SetActive(true);
        }
    }
    public void OpenTruck()
    {
        EvtetixAds.Instance.ShowAd();
        if (truck)
        {
            TruckPanel.SetActive(true);
        }
        else
        {
            TruckPanel.SetActive(false);
        }

    }
    public void OpenSetting()
    {
        PlayerManagment.AdsShowed = false;
        EvtetixAds.Instance.AdsRequest(false);
        if (setting)
        {
            SettingPanel.SetActive(true);
        }
        else
        {
            SettingPanel.SetActive(false);
        }

    }
    public void OpenStore()
    {
        EvtetixAds.Instance.ShowAd();
        if (store)
        {
            StorePanel.SetActive(true);
        }
        else
        {
            StorePanel.SetActive(false);
        }

    }

    public void GetPlayerName(string name)
    {
        Debug.Log("Player Name :" + name);
        GetterSetter.PlayerName = name;
        PlayerPreferenceScript.SavePlayerName();
        // The label reads GetterSetter after the assignment and uses the same " Name : " prefix as
        // Start.
        DName.text = " Name : " + GetterSetter.PlayerName;

    }

    private void FixedUpdate()
    {
        // This runs every physics step, so closing the last open panel sets swap back to true on
        // the next step.
        if (LevelPanel.activeInHierarchy || TruckPanel.activeInHierarchy || SettingPanel.activeInHierarchy || StorePanel.activeInHierarchy)
        {
            cm.swap = false;
        }
        else
        {
            cm.swap = true;
        }
    }

    public void ChangeAudio()
    {
        // The toggle runs before the branch, so the icon, the muted state and the value passed (1
        // muted, 0 unmuted) all follow the new state, matching the meaning Start gives the "Audio"
        // key.
        mute = !mute;

        if (mute)
        {
            Sound.sprite = soundOff;
            AudioManager.Instance.SoundPreferance(1);
            sound.mute = true;
        }

        else
        {
            Sound.sprite = soundOn;
            AudioManager.Instance.SoundPreferance(0);
            sound.mute = false;
        }
    }

}
