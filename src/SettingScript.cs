using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingScript : MonoBehaviour
{
    public static SettingScript Instance;
    /// <summary>
    /// Index into ControllerSprites, kept between 0 and 2, so the array needs at least three
    /// sprites.
    /// </summary>
    int i = 0;
    public Image Controller;
    public Sprite[] ControllerSprites;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Index 1 turns the accelerometer on, and index 2 switches to the steering wheel. A press past
    /// 2 applies nothing and is clamped back.
    /// </summary>
    public void next()
    {
        i++;
        Debug.Log("i" + i);
        if (i == 1)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            Controller.sprite = ControllerSprites[i];
        }
        else if (i == 2)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            Controller.sprite = ControllerSprites[i];
        }

        if (i > 2)
        {
            i = 2;
        }
    }

    /// <summary>
    /// Going back from index 2 to 1 turns the steering wheel off and the accelerometer on. Index 0
    /// leaves both off.
    /// </summary>
    public void Previous()
    {
        i--;
        if (i == 1)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            Controller.sprite = ControllerSprites[i];
        }
        else if (i == 0)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            Controller.sprite = ControllerSprites[i];
        }

        if (i < 0)
        {
            i = 0;
        }
    }
}
