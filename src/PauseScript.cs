/*
 * Pause menu button handlers. They restart gameplay (scene 1) after resetting the ads flag and
 * requesting an ad, go home (scene 0), or resume by restoring timeScale to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{
    public GameObject SettingPanel;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void Restart()
    {
        PlayerManagment.AdsShowed = false;
        ShowAd();
        SceneManager.LoadScene(1);
    }

    public void Home()
    {
        SceneManager.LoadScene(0);
    }

    public void Continue()
    {
        Time.timeScale = 1;
    }

    public void ShowAd()
    {
        BriviRel.EvtetixAds.Instance.AdsRequest(false);
    }
}
