/*
 * Cycles the steering mode through three indices and shows the matching sprite. Index 0 has
 * accelerometer steering off, 1 turns the accelerometer on, and 2 turns the steering wheel on and
 * the accelerometer off. next and Previous step the index and apply the mode, then clamp it to the
 * range 0 to 2. ControllerSprites needs at least three entries.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingScript : MonoBehaviour
{
    public static SettingScript Instance;
    int controllerIndex = 0;
    public Image Controller;
    public Sprite[] ControllerSprites;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Example: at index 2, pressing next makes it 3, which matches no branch, so the index is
    /// clamped back to 2 and nothing changes.
    /// </summary>
    public void next()
    {
        controllerIndex++;
        Debug.Log("i" + controllerIndex);
        if (controllerIndex == 1)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            Controller.sprite = ControllerSprites[controllerIndex];
        }
        else if (controllerIndex == 2)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            Controller.sprite = ControllerSprites[controllerIndex];
        }

        if (controllerIndex > 2)
        {
            controllerIndex = 2;
        }
    }

    /// <summary>
    /// Example: at index 0, pressing Previous makes it -1, which matches no branch, so the index is
    /// clamped back to 0. Going from 2 to 1 clears the steering wheel flag.
    /// </summary>
    public void Previous()
    {
        controllerIndex--;
        if (controllerIndex == 1)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            Controller.sprite = ControllerSprites[controllerIndex];
        }
        else if (controllerIndex == 0)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            Controller.sprite = ControllerSprites[controllerIndex];
        }

        if (controllerIndex < 0)
        {
            controllerIndex = 0;
        }
    }
}
